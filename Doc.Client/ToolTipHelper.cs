using System.Collections.Generic;
using System.Windows.Forms;

namespace Doc.Client
{
	/// <summary>
	/// Hands out one ToolTip per control name, created on first request and kept in a static
	/// dictionary, so later calls share it.
	/// </summary>
	class ToolTipHelper
	{
		#region GetControlToolTip...

		private static readonly Dictionary<string, ToolTip> tooltips = new Dictionary<string, ToolTip>();

		public static ToolTip GetControlToolTip(string controlName)
		{
			if (tooltips.ContainsKey(controlName))
			{
				return tooltips[controlName];
			}

			var tooltip = new ToolTip();
			tooltips.Add(controlName, tooltip);

			return tooltip;
		}

		#endregion GetControlToolTip...
	}
}
