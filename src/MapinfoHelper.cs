/*
 * Holds five tables of tile sizes, each loaded from a comma-separated file under MapDoc, and sums
 * sizes for tile names. The second '-' field of a name picks the table: "5344-78-0.dat" has 78,
 * which falls in 0–150 and so uses group 1. In each row, field 0 is the size and field 1 is the
 * file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TelreDor

{
    internal class MapinfoHelper
    {
        /// <summary>
        /// Stays null until LoadMapinfoData runs; summing before that throws.
        /// </summary>
        private List<String[]>[] lists = new List<String[]>[5];

        /// <summary>
        /// The ranges are inclusive and cover 0 through 511. An index outside them, such as 600,
        /// matches no table and adds nothing.
        /// </summary>
        private int[,] groupIndexRange = { { 0, 150 }, { 151, 230 }, { 231, 280 }, { 281, 330 }, { 331, 511 } };

        private String[] groups = { "mapdatainfo_group1.txt", "mapdatainfo_group2.txt", "mapdatainfo_group3.txt", "mapdatainfo_group4.txt", "mapdatainfo_group5.txt" };

        internal void LoadMapinfoData(string path)
        {
            {
                String filePath;

                for (var i = 0; i < groups.Length; i++)
                {
                    filePath = path + "MapDoc\\" + groups[i];

                    // path is concatenated directly, so it needs a trailing separator. A missing
                    // group file throws and stops the load.
                    lists[i] = File.ReadAllLines(filePath).Select(x => x.Split(',')).ToList();
                }
            }
        }

        internal long CalSelfMapSize(List<String> mapdatafilename)
        {
            long totalSize = 0;
            for (int i = 0; i < mapdatafilename.Count; i++)
            {
                int index = int.Parse(mapdatafilename[i].Split('-')[1]); //fileName:5344-78-0.dat,split[1]:78

                for (int cntGroupIndex = 0; cntGroupIndex < groupIndexRange.GetLength(0); cntGroupIndex++)
                {
                    if (index >= groupIndexRange[cntGroupIndex, 0] && index <= groupIndexRange[cntGroupIndex, 1])
                    {
                        // Every row whose name matches is added, so duplicate rows count more than
                        // once, and no match adds 0. Each row needs at least two fields.
                        foreach (var size in lists[cntGroupIndex].Where(line => line[1] == mapdatafilename[i]).Select(line => line[0]))
                        {
                            totalSize += Convert.ToInt64(size);
                        }
                        break;
                    }
                }
            }
            return totalSize;
        }

        /// <summary>
        /// Returns 0 for a missing folder. Only ".dat" files are counted, using their table sizes.
        /// </summary>
        public long getZoneSize(String zonNamePath)
        {
            long result = 0;

            DirectoryInfo directory = new DirectoryInfo(zonNamePath);
            if (directory.Exists)
            {
                FileInfo[] files = directory.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (file.Extension == ".dat")
                    {
                        int index = int.Parse(file.Name.Split('-')[1]); //fileName:5344-78-0.dat,split[1]:78

                        for (int cntGroupIndex = 0; cntGroupIndex < groupIndexRange.GetLength(0); cntGroupIndex++)
                        {
                            if (index >= groupIndexRange[cntGroupIndex, 0] && index <= groupIndexRange[cntGroupIndex, 1])
                            {
                                foreach (var size in lists[cntGroupIndex].Where(line => line[1] == file.Name).Select(line => line[0]))
                                {
                                    result += Convert.ToInt64(size);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
