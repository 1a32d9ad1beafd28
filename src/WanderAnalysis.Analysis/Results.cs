/*
 * Loads wander measurement files into one static key-value table that every caller shares, and
 * serves values back by key. ReadFile picks a CSV reader or a binary reader by file extension.
 * Each value is stored under a "Primary-" or "Secondary-" key prefix, and HasSecondary is set to
 * match, so reading a primary after a secondary sets the flag back to "0". The binary reader
 * decodes a fixed header and 9-byte signed samples with the marshalling and integer helpers at the
 * end. The CSV reader collects header fields into a dictionary and maps them onto result keys only
 * after the whole file is read. Both readers return false instead of throwing, and keys written
 * before a failure stay in the table until Clear.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using WanderAnalysis.Analysis.Mask;

namespace WanderAnalysis.Analysis
{
    public class Results
    {
        /// <summary>
        /// Values are strings, except the Data and Data-X entries, which hold float arrays.
        /// </summary>
        private static Hashtable _results = new Hashtable();

        /// <summary>
        /// Returns null for a missing key; this is the only getter that can return the float arrays
        /// stored under Data and Data-X.
        /// </summary>
        public static object GetObject(string key)
        {
            if (_results.Contains(key))
                return _results[key];
            else
                return null;
        }

        /// <summary>
        /// Missing keys give an empty string. An array entry such as Primary-Data fails the string
        /// cast with InvalidCastException, so read those with GetObject.
        /// </summary>
        public static string Get(string key)
        {
            if (_results.Contains(key))
                return (string)_results[key];
            else
                return string.Empty;
        }

        /// <summary>
        /// Adds the key or overwrites its current value.
        /// </summary>
        public static void Set(string key, string value)
        {
            _results[key] = value;
        }

        public static void Clear()
        {
            _results.Clear();
        }

        /// <summary>
        /// A null or empty name, or a file that does not exist, returns false and leaves the table
        /// untouched. The extension test lowercases the name first, so ".CSV" also goes to the CSV
        /// reader.
        /// </summary>
        public static bool ReadFile(string fileName,bool bIsPrimary, ResultsType type)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                if (fileName.ToLower().EndsWith(".csv"))
                {
                    if (bIsPrimary)
                    {
                        _results["HasSecondary"] = "0";
                        return ReadMTIECSV("Primary-", fileName);
                    }
                    else
                    {
                        _results["HasSecondary"] = "1";
                        return ReadMTIECSV("Secondary-", fileName);
                    }
                }                    
                else
                {
                    if (bIsPrimary)
                    {
                        _results["HasSecondary"] = "0";
                        return ReadMTIE("Primary-", fileName);
                    }
                    else
                    {
                        _results["HasSecondary"] = "1";
                        return ReadMTIE("Secondary-", fileName);
                    }
                }                    
            }
            return false;
        }

        /// <summary>
        /// Reads the secondary only when the primary read succeeded or was skipped. bValue starts
        /// true, so if neither file exists the result is true and nothing is written.
        /// </summary>
        private static bool ReadMTIEAll(string primaryFileName, string secondaryFileName)
        {
            bool bValue = true;
            if (!string.IsNullOrEmpty(primaryFileName) && File.Exists(primaryFileName))
            {
                _results["HasSecondary"] = "0";
                bValue = ReadMTIE("Primary-", primaryFileName);
            }
            if (!string.IsNullOrEmpty(secondaryFileName) && File.Exists(secondaryFileName))
            {
                if (bValue)
                {
                    _results["HasSecondary"] = "1";
                    bValue = ReadMTIE("Secondary-", secondaryFileName);
                }
            }
            return bValue;
        }

        /// <summary>
        /// Binary layout: a 4-byte int start time, a 4-byte uint sample rate, a 4-byte float scale,
        /// then 9-byte sample records up to the end of the file. Header fields are read through
        /// ByteToObject, so they use the machine's byte order.
        /// </summary>
        private static bool ReadMTIE(string prefix, string fileName)
        {
            FileStream fs = null;
            byte[] bytes = null;
            int main_startTime = 0;
            uint main_sampleCount = 0;
            float main_sampleToNs = 0;
            int main_dataCount = 0;
            List<float> main_datas = null;
            float tmpValue;
            int totalSec;
            int stopTime;

            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                bytes = new byte[4];
                if (fs.Read(bytes, 0, 4) == 4)
                {
                    // Seconds counted from DT1970; they are turned into a formatted start time
                    // further down.
                    main_startTime = (int)ByteToObject(bytes, typeof(int));
                }
                else
                {
                    throw new Exception("Read start time failed.");
                }


                main_sampleCount = 0;
                bytes = new byte[4];
                if (fs.Read(bytes, 0, 4) == 4)
                {
                    // The wrapping exception's message is lost, because the outer catch turns
                    // every failure into a plain false.
                    try
                    {
                        main_sampleCount = (uint)ByteToObject(bytes, typeof(uint));
                        _results[prefix + "Samples per sec"] = main_sampleCount.ToString();
                    }
                    catch
                    {
                        throw new Exception("Conver Samples per sec failed.");
                    }
                }
                else
                {
                    throw new Exception("Read Samples per sec failed.");
                }

                main_sampleToNs = 0;
                bytes = new byte[4];
                if (fs.Read(bytes, 0, 4) == 4)
                {
                    try
                    {
                        main_sampleToNs = (float)ByteToObject(bytes, typeof(float));
                        _results[prefix + "Sample To Ns"] = main_sampleToNs.ToString();
                    }
                    catch
                    {
                        throw new Exception("Conver Sample To Ns failed.");
                    }
                }
                else
                {
                    throw new Exception("Read Sample To Ns failed.");
                }


                main_dataCount = 0;
                main_datas = new List<float>();
                try
                {
                    bytes = new byte[9];
                    // The loop stops at the first read shorter than 9 bytes, so a trailing partial
                    // record is ignored and an empty body gives Data-Count "0".
                    while (fs.Read(bytes, 0, 9) == 9)
                    {
                        // Each raw count is scaled by the header factor; for example, a raw 250
                        // with a factor of 0.5 stores 125.
                        tmpValue = MTIEDataToFloat(bytes) * main_sampleToNs;
                        main_datas.Add(tmpValue);
                        main_dataCount++;

                        bytes = new byte[9];
                    }
                    _results[prefix + "Data"] = main_datas.ToArray();
                }
                catch
                {
                    throw new Exception("Conver Data failed.");
                }
                _results[prefix + "Data-Count"] = main_dataCount.ToString();


                // In the format string, "/" is the culture's date separator and not a literal
                // slash.
                _results[prefix + "Start Time"] = DT1970.AddSeconds(main_startTime).ToString("yyyy/MM/dd HH:mm:ss");

                // Integer division drops the remainder: 3650 records at 100 per second give 36
                // seconds. A sample rate of 0 throws DivideByZeroException, which makes the method
                // return false after Data and Data-Count are already stored.
                totalSec = (int)(main_dataCount / main_sampleCount);
                stopTime = main_startTime + totalSec;
                _results[prefix + "Total Second"] = totalSec.ToString();
                _results[prefix + "End Time"] = DT1970.AddSeconds(stopTime).ToString("yyyy/MM/dd HH:mm:ss");

                // Nulling the stream after closing it stops the finally block from closing it
                // again; finally only does real work on the exception path.
                fs.Close();
                fs = null;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }

            return true;
        }


        /// <summary>
        /// Same gating as the binary pair: the secondary is read only if the primary read succeeded
        /// or no primary file exists.
        /// </summary>
        private static bool ReadMTIECSVAll(string primaryFileName, string secondaryFileName)
        {
            bool bValue = true;
            if (!string.IsNullOrEmpty(primaryFileName) && File.Exists(primaryFileName))
            {
                _results["HasSecondary"] = "0";
                bValue = ReadMTIECSV("Primary-", primaryFileName);
            }
            if (!string.IsNullOrEmpty(secondaryFileName) && File.Exists(secondaryFileName))
            {
                if (bValue)
                {
                    _results["HasSecondary"] = "1";
                    bValue = ReadMTIECSV("Secondary-", secondaryFileName);
                }
            }
            return bValue;
        }

        /// <summary>
        /// Handles two text layouts line by line. One is semicolon-separated and is entered on the
        /// first line containing "VER:"; the other is comma-separated. In each, header lines fill
        /// the head dictionary until a marker line switches to data rows, and a line containing
        /// "end" switches back. Header keys are translated into result keys after the file is
        /// closed.
        /// </summary>
        private static bool ReadMTIECSV(string prefix, string fileName)
        {
            try
            {
                List<float> main_datas = new List<float>();
                List<float> main_dataX = new List<float>();

                Dictionary<string, string> head = new Dictionary<string, string>();
                // Stays -1 unless a comma data row has an x field of exactly "1"; it is only a
                // fallback for Samples per sec.
                int impSec = -1;
                bool isCalnex = false;

                string validationString = string.Empty;

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        string line = string.Empty;
                        bool readData = false;

                        float tmpValue;

                        // A do-while still runs once on an empty file. ReadLine then returns null,
                        // the inner catch swallows the NullReferenceException, and the method
                        // succeeds with no data.
                        do
                        {
                            line = sr.ReadLine();

                            // Any exception from one line is swallowed here, so a malformed line
                            // is skipped and reading goes on.
                            try
                            {
                                // Once set, isCalnex keeps every later line in the semicolon
                                // branch, even lines without "VER:". IsCalnex is only ever set to
                                // "1" here.
                                if (line.Contains("VER:") || isCalnex)
                                {
                                    _results["IsCalnex"] = "1";

                                    // Seeding these keys once makes sure the mapping loop below
                                    // finds a start time, test signal and the other fields even
                                    // when the file lacks them; for example, Total Second falls
                                    // back to "0".
                                    if (false == isCalnex)
                                    {
                                        isCalnex = true;

                                        head["file"] = "";
                                        head["start time"] = "";
                                        head["end time"] = "";
                                        head["primary-et"] = "0";
                                        head["test signal"] = "";
                                        head["reference clock"] = "";
                                        head["primary-mtie/tdev range"] = "";
                                        head["primary-sampling interval"] = "";
                                        head["primary-total sampling"] = "";
                                        head["primary-frequency offset(ppm)"] = "";
                                    }

                                    string[] data = line.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                                    if (readData)
                                    {
                                        // Any data line containing "end", in any case, ends the
                                        // data block.
                                        if (line.ToLower().Contains("end"))
                                        {
                                            readData = false;
                                        }
                                        else
                                        {
                                            // Only the first field is used, so this layout fills
                                            // Data but leaves Data-X empty.
                                            if (data.Length >= 1)
                                            {
                                                try
                                                {
                                                    main_datas.Add(Convert.ToSingle(data[0], CultureInfo.InvariantCulture));
                                                }
                                                catch (Exception ex)
                                                {
                                                    validationString += ex.Message + ", " + data[0] + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Needs the whole line to equal "value;" ignoring case;
                                        // extra spaces or fields do not start the data block.
                                        if (line.ToLower() == "value;")
                                        {
                                            readData = true;
                                        }
                                        else if (data.Length >= 2)
                                        {
                                            if (data[0].ToLower() == "start:")
                                            {
                                                head["start time"] = data[1].Trim();
                                            }
                                            else if (data[0].ToLower() == "period:")
                                            {
                                                tmpValue = 0;
                                                // A failed parse leaves 0. A period of 0.01 gives a
                                                // sampling interval of "100", and a period of 0 or
                                                // less gives "0".
                                                float.TryParse(data[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out tmpValue);
                                                _results["calnex-period"] = tmpValue.ToString();
                                                head["primary-sampling interval"] = tmpValue > 0 ? (1 / tmpValue).ToString("0") : "0";
                                            }
                                            else if (data[0].ToLower() == "meastype:")
                                            {
                                                string meastype = data[1].Trim();
                                                head["test signal"] = meastype;
                                            }
                                            else if (data[0].ToLower() == "port:")
                                            {
                                                string port = data[1].Trim();
                                                // Port is appended after the measurement type with a
                                                // space, so the test signal depends on meastype
                                                // appearing first.
                                                head["test signal"] = head["test signal"] + " " + port;
                                            }
                                            else
                                            {
                                                // Any other header becomes a lowercased key,
                                                // including a trailing colon if the file has one.
                                                head[data[0].ToLower().Trim()] = data[1].Trim();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Comma layout: data rows are "x,value", and header rows are
                                    // "name,value".
                                    string[] data = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                                    if (readData)
                                    {
                                        if (line.ToLower().Contains("end"))
                                        {
                                            readData = false;
                                        }
                                        else
                                        {
                                            if (data.Length >= 2)
                                            {
                                                try
                                                {
                                                    main_datas.Add(Convert.ToSingle(data[1], CultureInfo.InvariantCulture));
                                                    main_dataX.Add(Convert.ToSingle(data[0], CultureInfo.InvariantCulture));

                                                    // Only the exact text "1" matches, not "1.0". With x
                                                    // fields "0", "0.5" and "1", impSec becomes 3, the
                                                    // count after the third row is added.
                                                    if ("1" == data[0])
                                                        impSec = main_datas.Count;
                                                }
                                                catch (Exception ex)
                                                {
                                                    validationString += ex.Message + ", " + data[1] + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A column-header line mentioning time and either tie or
                                        // phase, but neither mtie nor tdev, starts the data block.
                                        // The continue jumps to the loop test, so this line is not
                                        // also stored as a header.
                                        if (line.ToLower().Contains("time"))
                                        {
                                            if (line.ToLower().Contains("tie") || line.ToLower().Contains("phase"))
                                            {
                                                if (!line.ToLower().Contains("mtie") && !line.ToLower().Contains("tdev"))
                                                {
                                                    readData = true;
                                                    continue;
                                                }
                                            }
                                        }

                                        if (data.Length >= 2)
                                        {
                                            if (data[0].ToLower().Trim() == "test signal")
                                            {
                                                // The test signal value is stored untrimmed; every
                                                // other header value is trimmed.
                                                head[data[0].ToLower().Trim()] = data[1];
                                            }
                                            else
                                            {
                                                head[data[0].ToLower().Trim()] = data[1].Trim();
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        } while (!sr.EndOfStream);

                        sr.Close();
                    }
                    fs.Close();
                }

                _results[prefix + "Data-X"] = main_dataX.ToArray();
                _results[prefix + "Data"] = main_datas.ToArray();
                _results[prefix + "Data-Count"] = main_datas.Count.ToString();
                // Written before the header mapping, so a sampling-interval or sample header found
                // below overwrites the -1 or row-index value.
                _results[prefix + "Samples per sec"] = impSec.ToString();


                string tmpDate = string.Empty;
                string tmpTime = string.Empty;
                string tmpDate2 = string.Empty;
                string tmpTime2 = string.Empty;
                
                // Keys are matched by substring in this branch order, and the first match wins. A
                // key can therefore land in an earlier branch than its full name suggests.
                foreach (string key in head.Keys)
                {
                    // A "start time" key is taken as the full start only until a start date has
                    // been seen. After that it is kept as the time part; "end time" likewise.
                    if(string.IsNullOrEmpty(tmpDate) && key.Contains("Start Time".ToLower()))
                    {
                        _results[prefix + "Start Time"] = head[key];
                    }
                    else if (string.IsNullOrEmpty(tmpDate2) && key.Contains("End Time".ToLower()))
                    {
                        _results[prefix + "End Time"] = head[key];
                    }
                    else if (key.Contains("Primary-ET".ToLower()))
                    {
                        // Drops every "s", so "3600s" becomes "3600".
                        _results[prefix + "Total Second"] = head[key].Replace("s", "");
                    }
                    else if (key.Contains("Test Signal".ToLower()))
                    {
                        _results[prefix + "Test Signal"] = head[key];
                    }
                    else if (key.Contains("Reference Clock".ToLower()))
                    {
                        _results[prefix + "Reference Clock"] = head[key];
                    }
                    else if (key.Contains("Primary-MTIE/TDEV Range".ToLower()))
                    {
                        // "0.1 to 1000 (s)" loses "(s)", splits on "to" and trims to Range Start
                        // "0.1" and Range End "1000".
                        string[] tmprang = head[key].Replace("(s)", "").Split(new string[] { "to" }, StringSplitOptions.None);
                        if (tmprang.Length >= 2)
                        {
                            _results[prefix + "Range Start"] = tmprang[0].Trim();
                            _results[prefix + "Range End"] = tmprang[1].Trim();
                        }
                    }
                    else if (key.Contains("Primary-Sampling Interval".ToLower()))
                    {
                        // "100/s" becomes "100".
                        _results[prefix + "Samples per sec"] = head[key].Replace("/s", "");
                    }
                    else if (key.Contains("Primary-Frequency Offset(ppm)".ToLower()))
                    {
                        // The value test is case-sensitive. "Not Removed" clears the checkbox
                        // flag, and any other value sets it. Only the text before any "to" is
                        // kept, so "0.5 Removed" stores "0.5" with IsChecked "true".
                        string tmpStr = head[key];
                        if (tmpStr.Contains("Not Removed"))
                        {
                            _results[prefix + "Frequency Offset - IsChecked"] = "false";
                            tmpStr = tmpStr.Replace("Not Removed", "");
                        }
                        else
                        {
                            _results[prefix + "Frequency Offset - IsChecked"] = "true";
                            tmpStr = tmpStr.Replace("Removed", "");
                        }
                        string[] tmprang = tmpStr.Split(new string[] { "to" }, StringSplitOptions.None);
                        if (tmprang.Length >= 1)
                        {
                            _results[prefix + "Frequency Offset"] = tmprang[0].Trim();
                        }
                    }
                    else if (key.Contains("Primary-Frequency Offset(ppb)".ToLower()))
                    {
                        string tmpStr = head[key];
                        if (tmpStr.Contains("Not Removed"))
                        {
                            _results[prefix + "Frequency Offset - IsChecked"] = "false";
                            tmpStr = tmpStr.Replace("Not Removed", "");
                        }
                        else
                        {
                            _results[prefix + "Frequency Offset - IsChecked"] = "true";
                            tmpStr = tmpStr.Replace("Removed", "");
                        }
                        string[] tmprang = tmpStr.Split(new string[] { "to" }, StringSplitOptions.None);
                        if (tmprang.Length >= 1)
                        {
                            _results[prefix + "Frequency Offset"] = tmprang[0].Trim();
                        }
                    }
                    else if (key.Contains("Start Date".ToLower()))
                    {
                        tmpDate = head[key];
                    }
                    else if (key.Contains("Start Time".ToLower()))
                    {
                        tmpTime = head[key];
                    }
                    else if (key.Contains("End Date".ToLower()))
                    {
                        tmpDate2 = head[key];
                    }
                    else if (key.Contains("End Time".ToLower()))
                    {
                        tmpTime2 = head[key];
                    }
                    else if (key.Contains("Duration".ToLower()))
                    {
                        _results[prefix + "Total Second"] = head[key];
                    }
                    else if (key.Contains("Test Signal".ToLower()))
                    {
                        _results[prefix + "Test Signal"] = head[key];
                    }
                    else if (key.Contains("Reference".ToLower()))
                    {
                        _results[prefix + "Reference Clock"] = head[key];
                    }
                    else if (key.Contains("Sample".ToLower()))
                    {
                        // Keeps the text up to the first space, so "100 Hz" gives "100"; a value
                        // with no space is kept whole.
                        int idx = head[key].IndexOf(" ", 0);
                        if (idx < 0) idx = head[key].Length;
                        _results[prefix + "Samples per sec"] = head[key].Substring(0,idx);
                    }
                }

                // A separate date and time, when both are present, override any start or end time
                // set above.
                if (!string.IsNullOrEmpty(tmpDate) && !string.IsNullOrEmpty(tmpTime))
                {
                    _results[prefix + "Start Time"] = tmpDate + " " + tmpTime;
                }
                if (!string.IsNullOrEmpty(tmpDate2) && !string.IsNullOrEmpty(tmpTime2))
                {
                    _results[prefix + "End Time"] = tmpDate2 + " " + tmpTime2;
                }
            }
            catch
            {                
                // File open or read errors land here, and keys already written in this call are
                // not removed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the first Marshal.SizeOf(type) bytes to unmanaged memory and reads them back as
        /// that type. The result is null when the array is too short, and unboxing that null into a
        /// value type throws.
        /// </summary>
        public static object ByteToObject(byte[] data, Type type)
        {
            int size = Marshal.SizeOf(type);
            if (size > data.Length)
                return null;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(data, 0, buffer, size);

            object obj = Marshal.PtrToStructure(buffer, type);
            Marshal.FreeHGlobal(buffer);

            return obj;
        }

        /// <summary>
        /// Reads the 9 bytes as a little-endian signed integer: the loop starts at byte 8, so that
        /// byte ends up most significant. A length other than 9 returns 0. A float keeps only about
        /// 24 significant bits, so large magnitudes are rounded.
        /// </summary>
        public static float MTIEDataToFloat(byte[] data)
        {
            float result = 0;
            if (data.Length == 9)
            {
                for (int i = 8; i >= 0; i--)
                {
                    result *= 256;
                    byte value = 0;
                    // When the sign bit of the top byte is set, every byte is inverted. The
                    // negation and minus one below then yield the two's-complement value.
                    if ((data[8] & 0x80) != 0)
                    {
                        value = (byte)(0xFF - data[i]);
                    }
                    else
                    {
                        value = data[i];
                    }
                    result += (float)value;
                }
                if ((data[8] & 0x80) != 0)
                {
                    // For all bytes 0xFF, every inverted byte is 0, so the result is -0 - 1 = -1.
                    // With byte 0 = 0xFE and the rest 0xFF, the inverted bytes give 1, so the
                    // result is -2.
                    result = -result;
                    result -= 1;
                }
            }

            return result;
        }

        /// <summary>
        /// The kind is Unspecified, so binary start times are only offset from this epoch, with no
        /// time-zone conversion.
        /// </summary>
        private static readonly DateTime DT1970 = new DateTime(1970, 1, 1, 0, 0, 0);
    }
}
