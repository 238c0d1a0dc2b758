; an EM survey with headers, a benchmark, a gage, crew, equipment, weather and one cross section
#H00 EM09
#H01 headers.em
#H02 05/02/2024
#H03 +-0.1
#H04 NAD83
#H05 J-100
#H06 FT
#H07 LA SOUTH
#H08 Lake Test
#H09 Acme Surveying
#H16 2011
#H20 Test Job
#V01 BM-1
#V02 10.50
#V03 2004.65
#V04 NAVD88
#V05 GOOD
#V06 10.45
#V07 500000 3300000
#G01 G-7
#G02 Lake Gage
#G03 2.35
#G04 0930
#C01 Ann Chief
#C03 Cy Rod
#E01 Rover One
#E02 SN-123
#E03 GPS
#W01 75
#W04 Clear
#W06 N
#X01 3300000 500000 3300100 500000 100 Range A
1,500010,3300050,5.0,RK
2,500005,3300020,4.0,GR
