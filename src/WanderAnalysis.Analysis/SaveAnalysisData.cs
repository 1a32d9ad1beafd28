/*
 * Holds the minimum and maximum correction results for MTIE and TDEV, with an MTIE index and two
 * counts. StructForSave is a read-only value form of these fields and StrMTIE_TDEV_Num carries
 * four bounds. SaveAnalysisData is the settable form, which also writes itself to a compact binary
 * layout and reads it back in the same field order.
 */
using System;
using System.IO;

namespace WanderAnalysis.Analysis
{
    /// <summary>
    /// 作为保存MTIE矫正和TDEV矫正的数据，
    /// </summary>
    public struct StructForSave
    {
        private Single[] _lastMinResult0;
        private Single[] _lastMinResult1;
        private Single[] _lastMaxResult0;
        private Single[] _lastMaxResult1;
        private int _lastResultN0;
        private int _lastResultN1;
        
        private int _iMTIEIndex;
        /// <summary>
        /// Stores the caller's array references as given, so later changes to those arrays show
        /// through the properties.
        /// </summary>
        public StructForSave(int mtieIndex,
            Single[] lastMinResult0,
            Single[] lastMinResult1,
            Single[] lastMaxResult0,
            Single[] lastMaxResult1,
            int lastResultN0,
            int lastResultN1)
        {
            _lastMinResult0 = lastMinResult0;
            _lastMinResult1 = lastMinResult1;
            _lastMaxResult0 = lastMaxResult0;
            _lastMaxResult1 = lastMaxResult1;

            _iMTIEIndex = mtieIndex;

            _lastResultN0 = lastResultN0;
            _lastResultN1 = lastResultN1;
        }
        public int MTIEIndex
        {
            get { return _iMTIEIndex; }
        }
        public Single[] LastMinResult0
        {
            get { return _lastMinResult0; }
        }
        public Single[] LastMinResult1
        {
            get { return _lastMinResult1; }
        }
        public Single[] LastMaxResult0
        {
            get { return _lastMaxResult0; }
        }
        public Single[] LastMaxResult1
        {
            get { return _lastMaxResult1; }
        }
        public int LastResultN0
        {
            get { return _lastResultN0; }
        }
        public int LastResultN1
        {
            get { return _lastResultN1; }
        }
    }
    /// <summary>
    /// Immutable holder for MTIE and TDEV minimum and maximum values; there are no setters.
    /// </summary>
    public struct StrMTIE_TDEV_Num
    {
        private Double _dMtieMinNum;
        private Double _dMtieMaxNum;
        private Double _dTdevMinNum;
        private Double _dTdevMaxNum;

        public StrMTIE_TDEV_Num(Double mtieMin, Double mtieMax, Double tdevMin, Double tdevMax)
        {
            _dMtieMinNum = mtieMin;
            _dMtieMaxNum = mtieMax;
            _dTdevMinNum = tdevMin;
            _dTdevMaxNum = tdevMax;
        }

        public double DMtieMinNum
        {
            get { return _dMtieMinNum; }
        }

        public double DMtieMaxNum
        {
            get { return _dMtieMaxNum; }
        }

        public double DTdevMinNum
        {
            get { return _dTdevMinNum; }
        }

        public double DTdevMaxNum
        {
            get { return _dTdevMaxNum; }
        }
    }
    /// <summary>
    /// The defaults of -1 for the index and both counts are what an object built with the empty
    /// constructor serialises.
    /// </summary>
    [Serializable]
    public class SaveAnalysisData
    {
        private Single[] _lastMinResult0;
        private Single[] _lastMinResult1;
        private Single[] _lastMaxResult0;
        private Single[] _lastMaxResult1;
        private int _lastResultN0 = -1;
        private int _lastResultN1 = -1;

        private int _iMTIEIndex = -1;
        public SaveAnalysisData()
        { }
        public SaveAnalysisData(int mtieIndex,
            Single[] lastMinResult0,
            Single[] lastMinResult1,
            Single[] lastMaxResult0,
            Single[] lastMaxResult1,
            int lastResultN0,
            int lastResultN1)
        {
            _lastMinResult0 = lastMinResult0;
            _lastMinResult1 = lastMinResult1;
            _lastMaxResult0 = lastMaxResult0;
            _lastMaxResult1 = lastMaxResult1;

            _iMTIEIndex = mtieIndex;

            _lastResultN0 = lastResultN0;
            _lastResultN1 = lastResultN1;
        }
        public int MTIEIndex
        {
            get { return _iMTIEIndex; }
            set
            {
                _iMTIEIndex = value;
            }
        }
        public int LastResultN1
        {
            get { return _lastResultN1; }
            set
            {
                _lastResultN1 = value;
            }
        }
        public int LastResultN0
        {
            get { return _lastResultN0; }
            set
            {
                _lastResultN0 = value;
            }
        }
        public Single[] LastMaxResult1
        {
            get { return _lastMaxResult1; }
            set
            {
                _lastMaxResult1 = value;
            }
        }
        public Single[] LastMaxResult0
        {
            get { return _lastMaxResult0; }
            set
            {
                _lastMaxResult0 = value;
            }
        }
        public Single[] LastMinResult1
        {
            get { return _lastMinResult1; }
            set
            {
                _lastMinResult1 = value;
            }
        }
        public Single[] LastMinResult0
        {
            get { return _lastMinResult0; }
            set
            {
                _lastMinResult0 = value;
            }
        }
        /// <summary>
        /// Ignores the current object and returns a new one. It reads the index, both counts and
        /// then the four arrays in the same order Serialize writes them. Data that ends early makes
        /// BinaryReader throw EndOfStreamException.
        /// </summary>
        public SaveAnalysisData DeSerialize(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(ms);
            SaveAnalysisData result = new SaveAnalysisData();
            result._iMTIEIndex = reader.ReadInt32();
            result._lastResultN0 = reader.ReadInt32();
            result._lastResultN1 = reader.ReadInt32();
            result._lastMinResult0 = ReadArray(reader);
            result._lastMinResult1 = ReadArray(reader);
            result._lastMaxResult0 = ReadArray(reader);
            result._lastMaxResult1 = ReadArray(reader);
            return result;
        }
        /// <summary>
        /// The layout is three Int32 values (index, N0, N1), then min0, min1, max0 and max1. Each
        /// array is written as an Int32 length followed by that many Single values, little-endian
        /// as BinaryWriter writes them.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(_iMTIEIndex);
            writer.Write(_lastResultN0);
            writer.Write(_lastResultN1);
            WriteArray(writer, _lastMinResult0);
            WriteArray(writer, _lastMinResult1);
            WriteArray(writer, _lastMaxResult0);
            WriteArray(writer, _lastMaxResult1);
            writer.Flush();
            return ms.ToArray();
        }

        private static void WriteArray(BinaryWriter writer, Single[] values)
        {
            // A length of -1 marks a null array, so null and an empty array (length 0) are both
            // restored as they were.
            if (values == null)
            {
                writer.Write(-1);
                return;
            }
            writer.Write(values.Length);
            foreach (Single value in values)
            {
                writer.Write(value);
            }
        }

        private static Single[] ReadArray(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            // Any negative length reads back as null.
            if (length < 0)
            {
                return null;
            }
            Single[] values = new Single[length];
            for (int i = 0; i < length; i++)
            {
                values[i] = reader.ReadSingle();
            }
            return values;
        }
    }
}
