/*
 * Encodes bytes in 5-byte groups as 8 characters from '0'-'9' and 'A'-'V', each character carrying
 * 5 bits, and decodes them back. A short final group is flagged by one extra character above 'V'
 * that records how many bytes it really held.
 */
using System;
using System.Collections.Generic;

namespace NORDEVEX.Shared
{
  public static class Base32
  {
    public static string ToBase32(Byte[] value)
    {
      String base32 = String.Empty;

      int size = 5;
	  
      for (int p = 0; p < value.Length; p = p + 5)
      { 
        // A full group gives 8 characters; a short group of n bytes is zero-padded to 5 bytes and
        // gives ceil(8n/5) characters, so 3 bytes give 5.
        size = (value.Length - p) > 5 ? 5 : value.Length - p;
        
        byte[] buff = new byte[5];		
	    Array.Copy(value, p, buff, 0, size);

	    byte[] bits = GetBits(buff);

        for (int i = 0; i < 8 * size; i = i + 5)
        {
          byte val = FromBits(bits[i+0], bits[i+1], bits[i+2], bits[i+3], bits[i+4]);
          base32 += ToChar(val);
        }
      }

      // After a short last group, size is 1..4, so the marker is 'V' plus that count, e.g. 'Y' for
      // 3; empty input or a length divisible by 5 gets no marker.
      if (size != 5)
        base32 += (char)(ToChar(31) + size);

      return base32;
    }
   
    public static Byte[] FromBase32(String value)
    {
      List<byte> bytes = new List<byte>();
      int size = 0;

      if (value.Length > 0 && value[value.Length - 1] > 'V')
      {
        // The marker gives the number of padding bytes to drop: 'Y' means 3 real bytes, so 2 are
        // cut; the remaining characters are then padded with '0' to a full 8-character group.
        size = 5 - (byte)(value[value.Length - 1] - 'V');
        value = value.Substring(0, value.Length - 1);
        value = value.PadRight((value.Length / 8 + 1) * 8, '0');
      }

      for (int i = 0; i < value.Length; i = i + 8)
        bytes.AddRange(PackBits(value.Substring(i, 8)));

      byte[] res = new byte[bytes.Count - size];
      Array.Copy(bytes.ToArray(), res, res.Length);

      return res;
    }
    private static byte[] PackBits(String value)
    {
      List<byte> res = new List<byte>();

      foreach (char ch in value)
      {
        byte[] bits = new byte[5];

        byte[] val = GetBits(FromChar(ch));
        // Only the low 5 of the 8 bits are kept, most significant first.
        Array.Copy(val, 3, bits, 0, 5);

        res.AddRange(bits);
      }

      byte[] bytes = new byte[5];

      for (int i = 0; i < 5; i++)
        for (int j = 0; j < 8; j++)
          bytes[i] = (byte)((bytes[i] << 1) | res[i * 8 + j]);

      return bytes;
    }

    private static char ToChar(byte b)
    {
      if (b <= 9)
        return (char)('0' + b);
      return (char)('A' + b - 10);
    }

    private static byte FromChar(char c)
    {
      if (c <= '9')
        return (byte)(c - '0');

      if (c <= 'V')
        return (byte)(c - 'A' + 10);

      throw new ArgumentOutOfRangeException("c");
    }

    private static byte FromBits(byte b1, byte b2, byte b3, byte b4, byte b5)
    {
      return (byte)((b1 << 4) | (b2 << 3) | (b3 << 2) | (b4 << 1) | b5);
    }

    private static byte[] GetBits(byte[] bytes)
    {
      byte[] res = new byte[40];

      for (int i = 0; i < bytes.Length; i++)
      {
        byte[] by = GetBits(bytes[i]);
        by.CopyTo(res, i * 8);
      }

      return res;
    }

    private static byte[] GetBits(byte bits)
    {
      byte[] res = new byte[8];
      int i = 0;

      while (bits > 0)
      {
        res[7-i] = (byte)(bits % 2);
        bits /= 2;

        i++;
      }

      return res;
    }
  }
}
