#H00 EM06
#H20 Short Line
