[assembly: System.Reflection.AssemblyMetadataAttribute("SourceRevisionId","g482b990229")]
