namespace AdvertisingProfitControlData.Model
{
    /// <summary>
    /// How serious a logged message is; Logger writes Critical entries to a dated file and the
    /// rest to information.log.
    /// </summary>
    public enum Level
    {
        Error,
        Critical,
        Warning,
        Debug,
        Info
    }
}
