/*
 * Recursively collects every file matching searchPattern in dir and all its subdirectories into
 * one list.
 */
using System.Collections.Generic;
using System.IO;

namespace DordeNex
{
    public class DirectoryAllFiles
    {
        public static List<FileInfo> GetAllFiles(DirectoryInfo dir, string searchPattern)
        {
            List<FileInfo> lstFi = new List<FileInfo>();
            FileInfo[] allFile = dir.GetFiles(searchPattern);
            lstFi.AddRange(allFile);

            // Depth-first: a directory's own files come before those of its subfolders.
            foreach (DirectoryInfo tempDir in dir.GetDirectories())
            {
                lstFi.AddRange(GetAllFiles(tempDir, searchPattern));
            }
            return lstFi;
        }
    }
}
