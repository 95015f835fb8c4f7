/*
 * Turns lists of map tiles, named zoom-x-y, into latitude/longitude corner points, reading the
 * names from a downloaded text list or from the ".dat" files in a folder. It then raises
 * DrawZoneMap with the points and SetZoneMapCenter with their bounding box and center.
 * GetCoordinate appends four corners per tile to one shared list. ZoneMapCenter folds that list
 * into the public lat/lon fields through checkBoundary and then calCenter, so those fields hold
 * the last computed area until the next call. Both events are invoked directly, so handlers must
 * be attached before any Show or GetMapData call. The class also formats drive sizes as GB or MB
 * and deletes a drive's Map\Data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace TelreDor

{
    internal class MapGlobalServer
    {
        /// <summary>
        /// Receives every tile corner, four per tile, with PointF.X holding latitude and PointF.Y
        /// holding longitude.
        /// </summary>
        public delegate void DrawZoneMapEventHandler(List<PointF> pointFs);

        public delegate void SetZoneMapCenterEventHandler(double lat_min, double lon_min, double lat_max, double lon_max, double lat_center, double lon_center, String zoneName);

        /// <summary>
        /// The six bound fields are rewritten by each ZoneMapCenter call. With an empty point list
        /// they keep their previous values, which are 0 at first, and those values are reported
        /// again.
        /// </summary>
        public double lat_min = 0;

        public double lon_min = 0;

        public double lat_max = 0;

        public double lon_max = 0;

        public double lat_center = 0;

        public double lon_center = 0;

        private string ApplicationBasePath;

        public MapGlobalServer(string path)
        {
            ApplicationBasePath = path;
        }

        public event DrawZoneMapEventHandler DrawZoneMap;

        public event SetZoneMapCenterEventHandler SetZoneMapCenter;

        /// <param name="mapdataurl">地图数据的下载目录</param>
        public void ShowCountryMap(string mapdataurl, String countryName)
        {
            // The base is joined by plain concatenation, so it must end with its own separator,
            // e.g. "base/" + "Zone" gives "base/Zone.txt".
            String url = mapdataurl + countryName + ".txt";
            GetMapData(url, countryName);
        }

        #region 获取显示地图信息

        /// <summary>
        /// 获取显示地图信息
        /// </summary>
        public void GetMapData(String url, string countryName)
        {
            // The request is synchronous and blocks the caller; a failed request throws out of
            // this method and no event is raised.
            using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
            {
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    List<PointF> points = new List<PointF>();

                    // Each line is a tile name. Splitting "12-2100-1400" on '-' and '.' gives zoom
                    // 12, x 2100 and y 1400. A line with fewer than three parts throws.
                    for (string line = streamReader.ReadLine(); line != null; line = streamReader.ReadLine())
                    {
                        string[] tileParts = line.Split(new char[2]
                        {
                    '-',
                    '.'
                        });
                        double x = Convert.ToDouble(tileParts[1]);
                        double y = Convert.ToDouble(tileParts[2]);
                        int z = Convert.ToInt32(tileParts[0]);

                        GetCoordinate(x, y, z, points);
                    }
                    // The points are drawn first, and then the bounds are computed from the same
                    // list.
                    DrawZoneMap.Invoke(points);
                    ZoneMapCenter(points, countryName);
                }
            }
        }

        #endregion 获取显示地图信息

        #region 根据瓦片计算经纬度

        /// <summary>
        /// 根据瓦片获取经纬度坐标
        /// </summary>
        public void GetCoordinate(double x, double y, int zoom, List<PointF> pointFs)
        {
            // Corners are added in the order (x,y), (x,y+1), (x+1,y+1), (x+1,y), so each run of
            // four traces one tile outline. For zoom 1 and tile 0,0 the corners are (85.05,-180),
            // (0,-180), (0,0), (85.05,0).
            double lon = tilex2long(x, zoom);
            double lat = tiley2lat(y, zoom);

            PointF pointF = default(PointF);
            pointF.X = (float)lat;
            pointF.Y = (float)lon;
            pointFs.Add(pointF);

            lon = tilex2long(x, zoom);
            lat = tiley2lat(y + 1.0, zoom);

            PointF pointF2 = default(PointF);
            pointF2.X = (float)lat;
            pointF2.Y = (float)lon;
            pointFs.Add(pointF2);

            lon = tilex2long(x + 1.0, zoom);
            lat = tiley2lat(y + 1.0, zoom);

            PointF pointF3 = default(PointF);
            pointF3.X = (float)lat;
            pointF3.Y = (float)lon;
            pointFs.Add(pointF3);

            lon = tilex2long(x + 1.0, zoom);
            lat = tiley2lat(y, zoom);

            PointF pointF4 = default(PointF);
            pointF4.X = (float)lat;
            pointF4.Y = (float)lon;
            pointFs.Add(pointF4);
        }

        #endregion 根据瓦片计算经纬度

        #region 计算中心点

        /// <summary>
        /// 计算中心点
        /// </summary>
        private void ZoneMapCenter(List<PointF> pointFs, string countryName)
        {
            // The first point seeds min and max with itself; every later point can only widen the
            // box.
            bool isFirst = true;
            foreach (PointF pointF in pointFs)
            {
                this.checkBoundary(pointF.X, pointF.Y, isFirst);
                isFirst = false;
            }

            this.calCenter();
            this.SetZoneMapCenter.Invoke(this.lat_min, this.lon_min, this.lat_max, this.lon_max, this.lat_center, this.lon_center, countryName);
        }

        private void calCenter()
        {
            this.lat_center = (this.lat_max + this.lat_min) / 2.0;
            this.lon_center = (this.lon_min + this.lon_max) / 2.0;
        }

        /// <summary>
        /// lat is PointF.X and lon is PointF.Y, matching how GetCoordinate fills the points.
        /// </summary>
        private void checkBoundary(double lat, double lon, bool isFirst)
        {
            if (isFirst)
            {
                this.lat_min = lat;
                this.lon_min = lon;
                this.lat_max = lat;
                this.lon_max = lon;
            }
            else
            {
                if (this.lat_min > lat)
                {
                    this.lat_min = lat;
                }
                if (this.lat_max < lat)
                {
                    this.lat_max = lat;
                }
                if (this.lon_min > lon)
                {
                    this.lon_min = lon;
                }
                if (this.lon_max < lon)
                {
                    this.lon_max = lon;
                }
            }
        }

        #endregion 计算中心点

        #region Slippy Tile to Lat/Lon Conversion

        private double tilex2long(double x, int z)
        {
            // Maps tile column x to longitude by its share of the 2^z columns. At z=2 and x=1 this
            // gives 1/4*360-180 = -90.
            return x / System.Math.Pow(2.0, z) * 360.0 - 180.0;
        }

        private double tiley2lat(double y, int z)
        {
            double value = System.Math.PI - 2.0 * System.Math.PI * y / System.Math.Pow(2.0, z);

            // 0.5*(e^v - e^-v) is sinh(v), so this is atan(sinh(v)) in degrees, the inverse Web
            // Mercator latitude. At y=0, v=π and the result is about 85.05; at y = 2^z/2, v=0 and
            // the result is 0.
            return 180.0 / System.Math.PI * System.Math.Atan(0.5 * (System.Math.Exp(value) - System.Math.Exp(-value)));
        }

        #endregion Slippy Tile to Lat/Lon Conversion

        #region 计算文件大小

        /// <summary>
        /// oneGB is 2^30 and oneMB is 2^20, held as floats.
        /// </summary>
        private float oneGB = 1.07374182E+09f;

        private float oneMB = 1048576f;

        /// <summary>
        /// 1610612736 bytes gives "1.5GB" and 524288 gives "0.5MB". Exactly 2^30 is not greater
        /// than oneGB, so it shows as "1024.0MB".
        /// </summary>
        public string byteConvertGBorMB(long value)
        {
            string result;
            float bytes = value;
            if (bytes > this.oneGB)
            {
                result = (bytes / this.oneGB).ToString("f1") + "GB";
            }
            else
            {
                result = (bytes / this.oneMB).ToString("f1") + "MB";
            }
            return result;
        }

        /// <summary>
        /// Without a ready drive that matches driveDevice, the result is two empty strings and 0.
        /// The percent is truncated: 30 used of 120 gives 25. Multiplying by 100 before dividing
        /// keeps small shares from rounding to 0.
        /// </summary>
        public (string usedSize, string freeSize, int progressValue) GetDiskSize(String driveDevice)
        {
            string usedSize = "";
            string freeSize = "";
            int progressValue = 0;
            foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
            {
                if (driveInfo.IsReady && AmisController.DriveName(driveInfo) == driveDevice)
                {
                    usedSize = byteConvertGBorMB(driveInfo.TotalSize - driveInfo.TotalFreeSpace);
                    freeSize = byteConvertGBorMB(driveInfo.TotalFreeSpace);
                    progressValue = (int)((driveInfo.TotalSize - driveInfo.TotalFreeSpace) * 100L / driveInfo.TotalSize);
                    break;
                }
            }
            return (usedSize, freeSize, progressValue);
        }

        /// <summary>
        /// Works like ShowDiskFolderMap but also appends each accepted tile's name to the caller's
        /// list. Only names that split into exactly four parts are accepted: "12-2100-1400.dat"
        /// passes, and "12-2100-1400.v2.dat" is skipped. If the folder is missing, no event is
        /// raised.
        /// </summary>
        public void ShowDiskFolderMapWithGrid(String path, List<string> mapdatafilename)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (directoryInfo.Exists)
            {
                List<PointF> points = new List<PointF>();
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (fileInfo.Extension == ".dat")
                    {
                        string[] tileParts = fileInfo.Name.Split(new char[2]
                        {
                    '-',
                    '.'
                        });
                        if (tileParts.Length == 4)
                        {
                            double x = Convert.ToDouble(tileParts[1]);
                            double y = Convert.ToDouble(tileParts[2]);
                            int z = Convert.ToInt32(tileParts[0]);

                            // The name is rebuilt from the parsed numbers, so "012-2100-1400.dat"
                            // is stored as "12-2100-1400.dat". Its second '-' field stays the x
                            // value that MapinfoHelper.CalSelfMapSize uses to pick a table.
                            mapdatafilename.Add(string.Format("{0}-{1}-{2}.dat", z, x, y));

                            GetCoordinate(x, y, z, points);
                        }
                    }
                }
                DrawZoneMap.Invoke(points);
                // The folder's own name is passed on as the zone name.
                ZoneMapCenter(points, directoryInfo.Name);
            }
        }

        public void ShowDiskFolderMap(string path)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (directoryInfo.Exists)
            {
                List<PointF> points = new List<PointF>();
                foreach (FileInfo fileInfo in directoryInfo.GetFiles())
                {
                    if (fileInfo.Extension == ".dat")
                    {
                        string[] tileParts = fileInfo.Name.Split(new char[2]
                        {
                    '-',
                    '.'
                        });
                        if (tileParts.Length == 4)
                        {
                            double x = Convert.ToDouble(tileParts[1]);
                            double y = Convert.ToDouble(tileParts[2]);
                            int z = Convert.ToInt32(tileParts[0]);

                            GetCoordinate(x, y, z, points);
                        }
                    }
                }
                DrawZoneMap.Invoke(points);
                ZoneMapCenter(points, directoryInfo.Name);
            }
        }

        #endregion 计算文件大小

        #region 删除Map零时文件夹

        /// <summary>
        /// 删除Map零时文件夹
        /// </summary>
        public void DeleteMapTempFolder(string driveDevice)
        {
            // driveDevice is concatenated as is, so it needs a trailing backslash: "E:\" gives
            // "E:\Map\Data". The delete is recursive.
            string dir = driveDevice + "Map\\Data";
            if (Directory.Exists(dir))
            {
                Directory.Delete(@dir, true);
            }
        }

        #endregion 删除Map零时文件夹
    }
}
