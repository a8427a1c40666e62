public enum OutputFormat
{
    NONE,
    ZIP,
    CBZ,
    PDF,
    HTML
}

public enum ImageMode
{
    Unknown = 0,
    UpdateAvailable,
    PremiumUpdateAvailable,
    CriticalUpdate,
    CriticalPremiumUpdate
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
