using System;
using System.Collections.Specialized;
using System.IO;

namespace CityGMLController
{
    class PathUtil
    {
        /// <summary>
        /// Finds the relative path from the given absolute directory name and the given absolute file name.
        /// </summary>
        /// <param name="fromDirectory">The absolute directory name, as the base directory to construct the relativePath from.</param>
        /// <param name="toPath">The absolute path to a file or directory.</param>
        /// <exception cref="ArgumentNullException">The path is a null reference.</exception>
        /// <exception cref="ArgumentNullException">The absolute path name is a null reference.</exception>
        /// <returns>The relative path to the absolute file name or directory in toPath.</returns>
        public static String RelativePathTo(string fromDirectory, string toPath)
        {
            if (fromDirectory == null)
                throw new ArgumentNullException("fromDirectory");

            if (toPath == null)
                throw new ArgumentNullException("toPath");

            if ((Path.IsPathRooted(fromDirectory) && Path.IsPathRooted(toPath)))
            {
                // Different roots (another drive, compared ignoring case) have no relative path,
                // so toPath is returned as given.
                if (string.Compare(Path.GetPathRoot(fromDirectory), Path.GetPathRoot(toPath), true) != 0)
                {
                    return toPath;
                }
            }

            StringCollection relPathSegments = new StringCollection();

            // Only DirectorySeparatorChar is split on, so paths using the alternate separator will
            // not match segment by segment.
            String[] fromDirectories = fromDirectory.Split(Path.DirectorySeparatorChar);
            String[] toPathSegments = toPath.Split(Path.DirectorySeparatorChar);

            //start the match test when both paths start the same way
            int len = Math.Min(fromDirectories.Length, toPathSegments.Length);

            int lastCommonRoot = -1;
            int index;

            //get the count of what the paths have in common
            for (index = 0; index < len; index++)
            {
                // Case-insensitive, so "C:\Data" and "c:\data" count as the same folder.
                if (string.Compare(fromDirectories[index], toPathSegments[index], true) != 0)
                    break;
                lastCommonRoot = index;
            }

            // Nothing in common, not even the first segment, so the absolute path is returned
            // unchanged.
            if (lastCommonRoot == -1)
            {
                return toPath;
            }

            // add relative folders in chase of fromDirectory
            for (index = lastCommonRoot + 1; index < fromDirectories.Length; index++)
            {
                // Empty segments from a trailing or doubled separator add no "..".
                if (fromDirectories[index].Length > 0)
                    relPathSegments.Add("..");
            }

            //add to complete relative segments to relative path
            for (index = lastCommonRoot + 1; index < toPathSegments.Length; index++)
            {
                relPathSegments.Add(toPathSegments[index]);
            }

            String[] relativePathSegments = new String[relPathSegments.Count];
            relPathSegments.CopyTo(relativePathSegments, 0);

            return string.Join(Path.DirectorySeparatorChar.ToString(), relativePathSegments);
        }
    }
}
