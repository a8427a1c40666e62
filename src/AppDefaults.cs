/// <summary>
/// Holds three shared stores. Config and Instance open the same settings file and root, and
/// FilterProfiles opens its own file. Each one is created the first time the class is used.
/// </summary>
public static class AppDefaults
{
    public static ConfigStore Config = new ConfigStore(Constants.SettingsFile, Constants.SettingsRoot);
    public static ConfigStore Instance = new ConfigStore(Constants.SettingsFile, Constants.SettingsRoot);
    public static ConfigStore FilterProfiles = new ConfigStore(Constants.FilterProfilesFile, Constants.FilterProfilesRoot);
}
