/*
 * Gui.Initialize only sets a static flag on its first call.
 */
using Gtk;

namespace Stetic {
	internal class Gui {

		static bool initialized;
		
		internal static void Initialize (Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}
}
