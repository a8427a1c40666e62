/*
 * Encodes text reversibly: it Base64-encodes the ASCII bytes, then shifts every character code up
 * by ShiftAmount. DecodeText undoes the shift before decoding the Base64, so both sides need the
 * same ShiftAmount. ComputeFileHash builds an MD5 digest of an executable in the startup folder
 * and appends extra data. GetEncodedFileHash runs that result through EncodeText.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

public sealed class TextCodec
{
    public TextCodec()
    {
    }

    /// <summary>
    /// The shift is 18, so 'A' (65) encodes to 'S' (83). This is a public mutable static, and
    /// changing it between encoding and decoding breaks the round trip.
    /// </summary>
    public static int ShiftAmount = 0x12;

    public static string EncodeText(string input)
    {
        input = ToBase64(input);
        string result = string.Empty;
        for (int i = 0; i < input.Length; i++)
        {
            result += char.ConvertFromUtf32(input[i] + ShiftAmount);
        }
        return result;
    }

    public static string DecodeText(string input)
    {
        string result = string.Empty;
        for (int i = 0; i < input.Length; i++)
        {
            result += char.ConvertFromUtf32(input[i] - ShiftAmount);
        }
        return FromBase64(result);
    }

    public static string ToBase64(string input)
    {
        // ASCII encoding turns characters outside the ASCII range into '?', so such text does not
        // survive a round trip.
        var data = Encoding.ASCII.GetBytes(input);
        return Convert.ToBase64String(data);
    }

    public static string FromBase64(string input)
    {
        var data = Convert.FromBase64String(input);
        return Encoding.ASCII.GetString(data);
    }

    public static string ComputeFileHash()
    {
        MD5 md5 = MD5.Create();
        byte[] hash;
        string result;
        using (var stream = File.Open(Path.Combine(Application.StartupPath, "Asura's Manga.exe"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            hash = md5.ComputeHash(stream);
            // The result is the uppercase hex digest with dashes removed, then the file length in
            // decimal, then a fixed literal.
            result = BitConverter.ToString(hash).Replace("-", string.Empty) + stream.Length.ToString() + "MelsaZo#2017";
        }
        return result;
    }

    public static string GetEncodedFileHash()
    {
        return EncodeText(ComputeFileHash());
    }
}
