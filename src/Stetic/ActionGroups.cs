/*
 * Looks up Gtk action groups by type or name; every lookup returns null.
 */
using System;
using Gtk;

namespace Stetic {
	
	
	internal class ActionGroups {
		
		public static ActionGroup GetActionGroup (Type type)
		{
			return GetActionGroup (type.FullName);
		}
		
		public static ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
