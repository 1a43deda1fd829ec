// Stand-in for the JV-Link COM library (JVDTLabLib), which cannot be had on this machine.
// It serves JV-Data from local files in the folder named by the environment variable
// JVLINK_DATA_PATH: stored data as "<data spec>_<yyyyMMddHHmmss>.txt", real-time data as
// "<data spec>_<key>.txt", one Shift-JIS record a line. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace JVDTLabLib
{
    public class JVLinkClass
    {
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift-JIS");

        private bool initialized;
        private List<string> files;
        private int fileIndex;
        private string[] records;
        private int recordIndex;

        private static string DataPath
        {
            get { return Environment.GetEnvironmentVariable("JVLINK_DATA_PATH") ?? ""; }
        }

        public int JVInit(string sid)
        {
            initialized = true;
            return 0;
        }

        /// <summary>
        /// Opens the stored files of the data spec whose timestamp is newer than fromtime.
        /// </summary>
        public int JVOpen(string dataspec, string fromtime, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            lastfiletimestamp = "";
            int state = CheckOpen();
            if (state != 0)
            {
                return state;
            }
            List<string> found = Directory.Exists(DataPath)
                ? Directory.GetFiles(DataPath, dataspec + "_*.txt")
                    .Where(f => Stamp(f).Length == 14 && string.CompareOrdinal(Stamp(f), fromtime) > 0)
                    .OrderBy(f => Stamp(f), StringComparer.Ordinal).ToList()
                : new List<string>();
            if (found.Count == 0)
            {
                return -1;
            }
            Start(found);
            readcount = found.Count;
            downloadcount = 0;
            lastfiletimestamp = Stamp(found[found.Count - 1]);
            return 0;
        }

        /// <summary>
        /// Opens the real-time file of the data spec and key.
        /// </summary>
        public int JVRTOpen(string dataspec, string key)
        {
            int state = CheckOpen();
            if (state != 0)
            {
                return state;
            }
            string path = Path.Combine(DataPath, dataspec + "_" + key + ".txt");
            if (!File.Exists(path))
            {
                return -1;
            }
            Start(new List<string> { path });
            return 0;
        }

        /// <summary>
        /// Every file is already local, so no download is pending.
        /// </summary>
        public int JVStatus()
        {
            return !initialized ? -201 : files == null ? -203 : 0;
        }

        /// <summary>
        /// Returns the next record with CR LF and its byte length, -1 at the end of each file and 0
        /// after the last one.
        /// </summary>
        public int JVRead(out string buff, out int size, out string filename)
        {
            buff = "";
            size = 0;
            filename = "";
            if (!initialized)
            {
                return -201;
            }
            if (files == null)
            {
                return -203;
            }
            if (fileIndex >= files.Count)
            {
                return 0;
            }
            filename = Path.GetFileName(files[fileIndex]);
            if (records == null)
            {
                if (!File.Exists(files[fileIndex]))
                {
                    return -503;
                }
                byte[] bytes = File.ReadAllBytes(files[fileIndex]);
                if (bytes.Length == 0)
                {
                    return -402;
                }
                string text = ShiftJis.GetString(bytes);
                if (!ShiftJis.GetBytes(text).SequenceEqual(bytes))
                {
                    // Bytes that are not Shift-JIS do not survive decoding: the data is invalid.
                    return -403;
                }
                records = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                recordIndex = 0;
            }
            if (recordIndex >= records.Length)
            {
                fileIndex++;
                records = null;
                return -1;
            }
            buff = records[recordIndex++] + "\r\n";
            size = ShiftJis.GetByteCount(buff);
            return size;
        }

        /// <summary>
        /// Skips the rest of the current file.
        /// </summary>
        public int JVSkip()
        {
            if (records != null)
            {
                recordIndex = records.Length;
            }
            return 0;
        }

        public int JVClose()
        {
            files = null;
            records = null;
            return 0;
        }

        public int JVFiledelete(string filename)
        {
            if (!initialized)
            {
                return -201;
            }
            string path = Path.Combine(DataPath, filename);
            if (!File.Exists(path))
            {
                return -503;
            }
            File.Delete(path);
            return 0;
        }

        private int CheckOpen()
        {
            return !initialized ? -201 : files != null ? -202 : 0;
        }

        private void Start(List<string> found)
        {
            files = found;
            fileIndex = 0;
            records = null;
        }

        private static string Stamp(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            return name.Substring(name.IndexOf('_') + 1);
        }
    }
}
