/*
 * Tracks whether the program is unlocked, either by a stored name and key pair or by a
 * time-limited file bound to this machine. The four static flags are derived in declaration order,
 * each from the ones before it, both at type initialisation and in RefreshLicenseState, so that
 * order must be kept. ValidateKey and ReadRemainingDays catch every exception and report false or
 * 0.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

public static class LicenseManager
{
    public static Boolean IsLicenseValid = CheckStoredLicense();
    public static Int32 RemainingDays = ReadRemainingDays();
    public static Boolean IsTimeLimited = HasDaysLeft();
    public static Boolean IsUnlocked = ComputeUnlocked();

    /// <summary>
    /// Call this after the stored license or the time file changes; the flags are computed only
    /// here and at type initialisation.
    /// </summary>
    public static void RefreshLicenseState()
    {
        LicenseManager.IsLicenseValid = CheckStoredLicense();
        LicenseManager.RemainingDays = ReadRemainingDays();
        LicenseManager.IsTimeLimited = HasDaysLeft();
        LicenseManager.IsUnlocked = ComputeUnlocked();
    }

    private static Boolean ComputeUnlocked()
    {
        return (IsLicenseValid || IsTimeLimited);
    }

    public static Boolean CheckStoredLicense()
    {
        String licenseName = AppDefaults.Instance.GetValue(StringResolver.GetString(-128699026));
        String licenseKey = AppDefaults.Instance.GetValue(StringResolver.GetString(-128699043));

        return ValidateKey(licenseName, licenseKey);
    }

    public static String GetStoredKey()
    {
        return AppDefaults.Instance.GetValue(StringResolver.GetString(-128699043));
    }

    public static void ClearStoredLicense()
    {
        AppDefaults.Instance.SetValue(StringResolver.GetString(-128699026), String.Empty);
        AppDefaults.Instance.SetValue(StringResolver.GetString(-128699043), String.Empty);
    }

    /// <summary>
    /// The key has the form date, "_x", hash. It is rejected once its date has passed, and accepted
    /// only when the second part equals HashKey of the name. An empty name or key, a bad date, a
    /// missing second part or any other exception all give false.
    /// </summary>
    public static Boolean ValidateKey(String licenseName, String licenseKey)
    {
        string[] key;

        try
        {
            if (licenseName != String.Empty && licenseKey != String.Empty)
            {
                key = licenseKey.Split(new string[] { "_x" }, StringSplitOptions.None);
                DateTime time = Convert.ToDateTime(key[0], CultureInfo.InvariantCulture);

                if (time < DateTime.Now)
                { return false; }

                if (HashKey(licenseName) == key[1])
                { return true; }
            }

            return false;
        }
        catch
        { return false; }
    }

    public static Boolean HasDaysLeft()
    {
        try
        {
            if (RemainingDays > 0)
            {
                return true;
            }
            return false;
        }
        catch
        { return false; }
    }

    /// <summary>
    /// Gives 0 when a valid key exists, so IsTimeLimited is false then. Otherwise the decoded file
    /// holds a date before the first "_x" and, from three characters after that index, a machine id
    /// that must match this machine. Days are whole days to that date, truncated: 36 hours left
    /// gives 1, 20 hours gives 0. It also writes RemainingDays itself.
    /// </summary>
    public static Int32 ReadRemainingDays()
    {
        try
        {
            if (IsLicenseValid)
            {
                return 0;
            }

            FileInfo saveFile = new FileInfo(Constants.Setting19);

            if (saveFile.Exists)
            {
                String strLic = FileHelper.ReadFile(Constants.Setting19);
                strLic = TextCodec.DecodeText(strLic);

                int keyIndex = strLic.IndexOf("_x");
                String strDate = strLic.Substring(0, keyIndex);
                String machineKey = strLic.Substring(keyIndex + 3, strLic.Length - keyIndex - 3);

                if (DeviceKey.GetMachineId() != machineKey)
                { return 0; }

                DateTime dateLicense = Convert.ToDateTime(strDate, CultureInfo.InvariantCulture);

                RemainingDays = dateLicense.Subtract(DateTime.Now).Days;

                return RemainingDays;
            }

            return 0;
        }
        catch
        { return 0; }
    }

    public static String HashKey(String value)
    {
        return ComputeKeyHash(value);
    }

    /// <summary>
    /// Appends the salt, hashes the ASCII bytes with MD5 and returns the 16-byte hash as Base64, so
    /// the result is always 24 characters.
    /// </summary>
    public static String ComputeKeyHash(String value)
    {
        Encoding encoding = Encoding.ASCII;
        value += AppHelpers.GetSalt();
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(encoding.GetBytes(value));
        string result = Convert.ToBase64String(hash);
        md5.Clear();

        return result;
    }

    public static void OpenWebsite()
    {
        Process.Start(StringResolver.GetString(-128622294));
    }

    public static void ConfirmOpenWebsite()
    {
        DialogResult result = MessageBox.Show(StringResolver.GetString(-128622215), StringResolver.GetString(-128688938), MessageBoxButtons.YesNo);

        if (result == DialogResult.Yes)
        {
            Process.Start(StringResolver.GetString(-128622294));
        }

    }
}
