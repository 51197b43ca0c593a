/*
 * Defines attribute types that the C# compiler looks up by full name when code uses required
 * members, constructors that set them, or feature-gated members. .NET Framework 4.7.2 does not
 * ship these types, so declaring them internal in their expected namespaces lets those language
 * features compile against this target. They hold no logic beyond storing a feature name and an
 * optional flag. ThisAssembly then exposes build properties as constants that the rest of the
 * plugin can read without reflection.
 */
namespace System.Diagnostics.CodeAnalysis {
    /// <summary>
    /// Marks a constructor as one that sets every required member, so callers using it need not
    /// assign those members in an object initializer. It applies to constructors only and cannot be
    /// repeated or inherited.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple=false, Inherited=false)]
    internal sealed class SetsRequiredMembersAttribute : System.Attribute {
    }
}
namespace System.Runtime.CompilerServices {
    /// <summary>
    /// Marks types and members declared with the required modifier. Being internal, it cannot clash
    /// with a public copy of the same type in another referenced assembly.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Struct|AttributeTargets.Property|AttributeTargets.Field, AllowMultiple=false, Inherited=false)]
    internal sealed class RequiredMemberAttribute : System.Attribute {
    }
}
namespace System.Runtime.CompilerServices {
    /// <summary>
    /// Tells a consuming compiler that the marked member depends on a named language feature.
    /// AllowMultiple is true so one member can declare several features.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [AttributeUsage(AttributeTargets.All, AllowMultiple=true, Inherited=false)]
    internal sealed class CompilerFeatureRequiredAttribute : System.Attribute {
        /// <summary>
        /// Feature names passed to the constructor. A compiler compares FeatureName against these
        /// strings exactly, so they must keep this spelling.
        /// </summary>
        public const string RefStructs = "RefStructs";

        public const string RequiredMembers = "RequiredMembers";

        /// <summary>
        /// FeatureName has only a getter and is assigned only here, so it cannot change after
        /// construction.
        /// </summary>
        public CompilerFeatureRequiredAttribute(string featureName) {
            FeatureName = featureName;
        }

        public string FeatureName { get; }

        /// <summary>
        /// When true, a compiler that does not know the feature may still use the member instead of
        /// rejecting it.
        /// </summary>
        public bool IsOptional { get; set; }
    }
}
/// <summary>
/// Build time properties about Resto.Front.Api.ECRCommXPlugin.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ThisAssembly {
    /// <summary>
    /// The version of the assembly in source form.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.56+482b990229";
    /// <summary>
    /// The unadulterated version number that may not have been compatible with .NET version numbering.
    /// </summary>
    internal const string AssemblyVersion = "1.0.56.18475";
    /// <summary>
    /// The unadulterated version number that may not have been compatible with .NET version numbering.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.56.18475";
    /// <summary>
    /// The configuration of the build (e.g. "Debug" or "Release").
    /// </summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>
    /// The author date of the git commit.
    /// </summary>
    internal static readonly System.DateTime GitCommitAuthorDate = new System.DateTime(639076946430000000L, System.DateTimeKind.Utc);
    /// <summary>
    /// The date of the git commit.
    /// </summary>
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(639076946430000000L, System.DateTimeKind.Utc);
    /// <summary>
    /// The git commit ID of the source code.
    /// </summary>
    internal const string GitCommitId = "482b9902297bd6cb2391fff1ad4d2b36a3d3c9e1";
    /// <summary>
    /// The name of the assembly.
    /// </summary>
    internal const string AssemblyName = "Resto.Front.Api.ECRCommXPlugin";
    /// <summary>
    /// The title for the assembly.
    /// </summary>
    internal const string AssemblyTitle = "Resto.Front.Api.ECRCommXPlugin";
    /// <summary>
    /// The default namespace that Visual Studio may specify for new files in this project.
    /// </summary>
    internal const string RootNamespace = "Resto.Front.Api.ECRCommXPlugin";
    /// <summary>
    /// A value indicating whether this build represents a public release of the code (e.g. PR build vs official build).
    /// </summary>
    internal const bool IsPublicRelease = true;
    /// <summary>
    /// A value indicating whether this build is a prerelease.
    /// </summary>
    internal const bool IsPrerelease = false;
}
