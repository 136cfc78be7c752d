/*
 * Searches a file for a hex byte pattern in which '?' stands for any nibble. The constructor
 * normalizes and parses the pattern once. FindPattern then reads the file in buffer-sized chunks
 * into dumpedMemory, runs MaskCheck at each offset and collects absolute file offsets in
 * FoundAddresses. _currentAddress is not reset between calls, so a second FindPattern starts where
 * the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Immediate_Pointer_Finder
{
    class AOBScan
    {
        private String _fileName;

        private String strPattern;
        private byte[] dumpedMemory;
        private Int64 _currentAddress;
        private Int32 _bufferSize;
        private Byte[] btPattern;

        public List<Int64> FoundAddresses;
        public Boolean IsValidPattern;

        public AOBScan(String fileName, String pattern, Int64 startAddress = 0, Int32 bufferSize = 4096)
        {
            _fileName = fileName;
            strPattern = pattern;
            btPattern = MakePatternBytes(strPattern);
            IsValidPattern = (btPattern != null);
            _currentAddress = startAddress;
            _bufferSize = bufferSize;
            dumpedMemory = null;
            FoundAddresses = new List<Int64>();
        }

        /// <summary>
        /// Two pattern characters make one byte, with '?' read as 0: "A?" gives 0xA0 and "??" gives
        /// 0x00, and MaskCheck later ignores those zero nibbles. An invalid pattern yields null.
        /// </summary>
        private Byte[] MakePatternBytes(String pattern)
        {
            Byte[] patternBytes = null;
            strPattern = FixPattern(pattern);
            if (strPattern.Length > 0)
            {
                patternBytes = new Byte[strPattern.Length / 2];
                int patternIndex = 0;
                for (int x = 0; x < strPattern.Length; x += 2)
                {
                    Int32 j;
                    if (strPattern[x] != '?')
                        j = byte.Parse(strPattern[x].ToString(), System.Globalization.NumberStyles.HexNumber);
                    else j = 0;

                    Int32 k;
                    if (strPattern[x + 1] != '?')
                        k = byte.Parse(strPattern[x + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    else k = 0;

                    patternBytes[patternIndex++] = (Byte)((j << 4) + k);
                }
            }
            return patternBytes;
        }

        /// <summary>
        /// Returns "" for empty, odd-length or non-hex input. isHexString drops '?' before checking
        /// and rejects an empty remainder, so an all-wildcard pattern such as "????" is refused.
        /// </summary>
        public static String FixPattern(String pattern)
        {
            pattern = pattern.Replace(" ", "");
            if (pattern == "")
                return "";

            if ((pattern.Length % 2) != 0)
                return "";

            pattern = pattern.ToUpper();

            for (int x = 0; x < pattern.Length; x++)
                if (!ThingyTable.isHexString(pattern, true)) return "";

            return pattern;
        }

        /// <summary>
        /// Each pattern byte is compared under a mask of its non-wildcard nibbles: for "A?" the
        /// memory byte is ANDed with 0xF0 and must equal 0xA0, and a "??" byte matches anything.
        /// </summary>
        private Boolean MaskCheck(Int32 pos)
        {
            bool highNibble = false, lowNibble = false;
            for (int x = 0; x < btPattern.Length; x++)
            {
                int X = x * 2;
                highNibble = (strPattern[X] != '?');
                lowNibble = (strPattern[X + 1] != '?');
                if (highNibble || lowNibble)
                {
                    int i0 = (highNibble ? btPattern[x] >> 4 : 0);
                    int i1 = (lowNibble ? btPattern[x] & 0xF : 0);
                    byte cmp = (byte)((i0 << 4) + i1);
                    if (cmp != (dumpedMemory[pos + x] & ((highNibble ? 0xF0 : 0) | (lowNibble ? 0x0F : 0))))
                        return false;
                }
            }
            return true;
        }

        public Boolean FindPattern()
        {
            if (!IsValidPattern)
                return false;

            if (_fileName == "")
                return false;

            if (!File.Exists(_fileName))
                return false;

            Boolean found = false;
            Int32 bytesToRead = _bufferSize;
            // One less than the pattern length. Consecutive chunks overlap by this many bytes, so
            // matches that cross a chunk edge are still found.
            Int32 patternLength = btPattern.Length - 1;

            FoundAddresses.Clear();
            using (var br = new BinaryReader(File.OpenRead(_fileName)))
            {
                Int64 length = br.BaseStream.Length;

                while (_currentAddress < length - patternLength)
                {
                    if (_currentAddress + bytesToRead > length)
                        bytesToRead = (Int32)(length - _currentAddress);

                    if (bytesToRead > 0)
                    {
                        br.BaseStream.Seek(_currentAddress, SeekOrigin.Begin);
                        dumpedMemory = br.ReadBytes(bytesToRead);
                    }
                    else break;

                    // The last start offset tested is the chunk length minus the pattern length.
                    // With a 4096-byte buffer and a 4-byte pattern, offsets 0 to 4092 are tested
                    // and the next chunk starts at 4093, so no offset is tested twice.
                    for (int i = 0; i <= dumpedMemory.Length - btPattern.Length; i++)
                    {
                        if (MaskCheck(i))
                        {
                            found = true;
                            FoundAddresses.Add(_currentAddress + i);
                        }
                    }

                    // A short read means the end of the file was reached.
                    if (bytesToRead != _bufferSize)
                        break;

                    _currentAddress += _bufferSize - patternLength;
                }
            }
            return found;
        }
    }

}
