public static class AppDefaults
{
    public static ConfigStore Config = new ConfigStore(Constants.Setting04, Constants.Setting05);
    public static ConfigStore Instance = new ConfigStore(Constants.Setting04, Constants.Setting05);
    public static ConfigStore FilterProfiles = new ConfigStore(Constants.Setting12, Constants.Setting13);
}
