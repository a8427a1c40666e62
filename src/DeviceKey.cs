/*
 * Derives a machine ID as the uppercase hex MD5 of the machine name joined to the user name, with
 * dashes removed, giving 32 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class DeviceKey
{
    public static string GetMachineId()
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName));
        md5.Clear();
        return BitConverter.ToString(hash).Replace("-", string.Empty);
    }
}
