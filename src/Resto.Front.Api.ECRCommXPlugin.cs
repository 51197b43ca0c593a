[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.9.50.28654")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    internal const string AssemblyConfiguration = "Release";
    internal const string AssemblyFileVersion = "2.0.10.47787";
    internal const string AssemblyInformationalVersion = "2.0.10+baab4b61ed";
    internal const string AssemblyName = "Resto.Front.Api.ECRCommXPlugin";
    internal const string AssemblyTitle = "Resto.Front.Api.ECRCommXPlugin";
    internal const string AssemblyVersion = "2.0.10.47787";
    internal const string GitCommitId = "baab4b61edb36f438c090c2f18a2fccd3ad1c227";
    internal const bool IsPrerelease = false;
    internal const bool IsPublicRelease = true;
    internal const string RootNamespace = "Resto.Front.Api.ECRCommXPlugin";
    internal static readonly global::System.DateTime GitCommitAuthorDate = new global::System.DateTime(639172983900000000L, global::System.DateTimeKind.Utc);
    internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(639172983900000000L, global::System.DateTimeKind.Utc);
}
