namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    /// <summary>
    /// One template placeholder as the configuration holds it: its key, its value and whether that
    /// value passes.
    /// </summary>
    public interface IConfigurable
    {
        string Key { get; }

        string Value { get; set; }

        bool IsValid { get; }

        string ErrorMessage { get; }
    }
}
