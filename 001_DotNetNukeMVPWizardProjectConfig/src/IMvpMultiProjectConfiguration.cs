/*
 * Read-only view of the multi-project template: the values set for it, the values derived from
 * them, a validity flag for each checked input, an overall flag and the collected error text.
 */
namespace DotNetNukeMVPWizard.ProjectConfiguration
{
    /// <summary>
    /// The values of the multi-project template and their validity, as the wizard reads them.
    /// </summary>
    public interface IMvpMultiProjectConfiguration
    {
        string IisUrl { get; }
        string IisAppRootUrl { get; }
        string PathIisAppRootUrl { get; }
        string Dependencies { get; }
        string DependenciesGallio { get; }
        string DependenciesMoq { get; }
        string DependenciesWatiN { get; }
        string ProjectNamespaceName { get; }
        string ParentProjectName { get; }
        /// <summary>
        /// The Safe forms hold the name rewritten into an identifier, so '3D Gallery' becomes
        /// '_3D_Gallery'.
        /// </summary>
        string SafeParentProjectName { get; }
        string IxvaRo { get; }
        string SafeIxvaRo { get; }
        bool IsValid { get; }
        string ErrorMessages { get; }
        bool IsValidIisAppRootUrl { get; }
        bool IsValidPathIisAppRootUrl { get; }
        bool IsValidProjectNamespaceName { get; }
        bool IsValidParentProjectName { get; }
        bool IsValidIxvaRo { get; }
    }
}
