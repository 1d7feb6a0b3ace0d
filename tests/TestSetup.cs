using System.Web.Util;

namespace System.Runtime.CompilerServices
{
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace LORVIRA.Wiser.Tests
{
	internal static class TestSetup
	{
		// Under Mono, System.Web's first HTML or URL encoding reads web settings and replaces the
		// configuration system, after which the test .config's appSettings read as absent. An
		// encoder set before any test runs keeps the .config in force.
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Initialize()
		{
			HttpEncoder.Current = new HttpEncoder();
		}
	}
}
