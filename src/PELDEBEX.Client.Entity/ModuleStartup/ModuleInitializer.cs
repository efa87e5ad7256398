/*
 * Holds an internal initializer whose constructors and Initialize method all do nothing.
 */
namespace ModuleStartup
{
	internal class ModuleInitializer
	{
		static ModuleInitializer()
		{
		}

		public ModuleInitializer()
		{
		}

		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
