/*
 * Keeps a list of map folders found on disk, each with its zone, size and state, and looks entries
 * up by index or zone name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelreDor
{
    class DiskMapContent
    {
        /// <summary>
        /// Values are 0 for new, 1 for update and 2 for unfinished.
        /// </summary>
        public enum GRID_MAP_STATE
        {
            NEW_MAP_STATE = 0,
            UPDATE_MAP_STATE,
            UNFINISH_MAP_STATE
        };

        public class Info {
            public int index;
            public string mapfolder;
            public string zoneName;
            public long folderSize;
            public GRID_MAP_STATE state;
        }

        /// <summary>
        /// Returns the first entry with that index, or null.
        /// </summary>
        public Info QueryInfoByIndex(int index)
        {
            return diskMapData.FirstOrDefault(x => x.index == index);
        }

        /// <summary>
        /// Folder and zone name are joined with no separator between them, so mapfolder must end in
        /// one; the result is empty when the zone is unknown or its folder is empty.
        /// </summary>
        public string QueryMapPathByZoneName(string zoneName)
        {
            String filepath = "";
            Info info = diskMapData.FirstOrDefault(x => x.zoneName == zoneName);

            if (info != null) {
                if (info.mapfolder != "") {
                    filepath = info.mapfolder + info.zoneName;
                }
            }
            return filepath;
        }

        public List<Info> diskMapData = new List<Info>();
    }
}
