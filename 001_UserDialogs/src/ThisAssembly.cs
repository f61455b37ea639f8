#pragma warning disable
using global::System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.6.133.12845")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
static class ThisAssembly
{
    /// <summary>
    /// The version of the assembly.
    /// </summary>
    internal const string AssemblyVersion = "9.1.0.4";
    internal const string AssemblyFileVersion = "9.1.0.4";
    internal const string AssemblyInformationalVersion = "9.1.0.4+c1d83f4eeb";
    internal const string AssemblyTitle = "Acr.UserDialogs.Maui";
    internal const string AssemblyName = "Acr.UserDialogs.Maui";
    internal const string RootNamespace = "Acr.UserDialogs.Maui";
    internal const string AssemblyConfiguration = "Release";
    /// <summary>
    /// The Git commit ID for the build if available.
    /// </summary>
    internal const string GitCommitId = "c1d83f4eeb74940ef239db4f7bfac8b8215f7fc4";
    /// <summary>
    /// The UTC time in ISO 8601 format of the Git commit corresponding with the build.
    /// </summary>
    internal static readonly global::System.DateTime GitCommitDate = new DateTime(638581621020000000L, global::System.DateTimeKind.Utc);
    /// <summary>
    /// Indicates whether this build was built by a prerelease version of Nerdbank.GitVersioning.
    /// </summary>
    /// <remarks>
    /// Public releases should not be built by prerelease versions of Nerdbank.GitVersioning since that can create
    /// build versions that are ambiguous with other public releases and cause upgrade failures for users.
    /// </remarks>
    internal const bool IsPrerelease = false;
    /// <summary>
    /// Indicates whether this build is a public release.
    /// </summary>
    /// <remarks>
    /// Public releases should not be built by prerelease versions of Nerdbank.GitVersioning since that can create
    /// build versions that are ambiguous with other public releases and cause upgrade failures for users.
    /// </remarks>
    internal const bool IsPublicRelease = true;
}
#pragma warning restore
