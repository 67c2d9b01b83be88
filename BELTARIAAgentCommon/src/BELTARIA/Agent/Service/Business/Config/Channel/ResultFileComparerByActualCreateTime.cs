/*
 * Two comparers put FileInfo objects in ascending time order. FileCompByCreatingTime uses the file
 * system creation time. ResultFileComparerByActualCreateTime parses a timestamp out of each file
 * name with DateUtility.ParseExact and the format yyyyMMddHHmmssFFF, so only the names decide its
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Config.Channel
{
    public class FileCompByCreatingTime : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            if (x.CreationTime < y.CreationTime)
            {
                return -1;
            }
            else if (x.CreationTime == y.CreationTime)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }

    public class ResultFileComparerByActualCreateTime : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            DateTime xTime = GetActualCreateTime(x);
            DateTime yTime = GetActualCreateTime(y);

            if (xTime < yTime)
            {
                return -1;
            }
            else if (xTime == yTime)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        private DateTime GetActualCreateTime(FileInfo file)
        {
            string name = file.Name;

            // The stamp is the text between the last '_' and the last '.'. For "a_b.c", fromIndex
            // 1 and toIndex 3 give Substring(2, 1), which is "b". A name without '_' starts at
            // index 0, and a name whose last '.' does not follow its last '_' makes Substring
            // throw.
            int fromIndex = name.LastIndexOf('_');
            int toIndex = name.LastIndexOf('.');
            return DateUtility.ParseExact(name.Substring(fromIndex + 1, toIndex - fromIndex - 1), "yyyyMMddHHmmssFFF");
        }
    }
}
