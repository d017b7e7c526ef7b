[assembly: System.Reflection.AssemblyVersionAttribute("2.0.0.18")]
