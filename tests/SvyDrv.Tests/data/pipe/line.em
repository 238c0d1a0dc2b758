; EM15-P pipeline survey: owner and consultant headers, an ASBUILT profile with two points
#H00 EM15-P
#H01 line.em
#H02 05/02/2024
#H03 +-0.1
#H04 NAD83
#H05 P-1
#H06 FT
#H07 LA SOUTH
#H08 Bayou Crossing
#H09 Pipe Owner Inc
#H16 2011
#H17 +-0.05
#H20 Pipeline Crossing
#H40 Pipe Owner Inc
#H41 1 Main St
#H43 Houma
#H44 LA
#H45 70360
#H46 Pat Contact
#H47 pat@example.com
#H48 555-0100
#H50 Consult LLC
#H53 Baton Rouge
#H56 Sam Consultant
#V03 2004.65
#V04 NAVD88
#P01 3300000 500020 0 Line A
#P10 ASBUILT
1,500020,3300000,-5.0,2.0,1.5,6.5,-1.0,GR
2,500020,3300100,-5.2,2.1,,6.7,-1.1,GR
