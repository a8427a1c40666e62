/// <summary>
/// Plain option sets; every member takes its implicit number from 0 upward, so NoShutdown = 0 only
/// restates the default.
/// </summary>
public enum OutputFormat
{
    NONE,
    ZIP,
    CBZ,
    PDF,
    HTML
}

public enum ShutdownMode
{
    NoShutdown = 0,
    ShutDown,
    Restart,
    Hibernate,
    Standby
}

public enum StartTab
{
    FOLDER_ENTRY,
    HIDE_ENTRY
}

public enum ImageType
{
    None,
    Small,
    Medium,
    Large,
    ExtraLarge
}
