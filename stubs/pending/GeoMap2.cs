// Stand-in for the native GIS kernel (declarations for part 003 GeoMap).
