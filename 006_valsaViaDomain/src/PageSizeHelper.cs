/*
 * Fills a PageSizes list with fixed paper sizes. The list is cleared first so repeated calls don't
 * duplicate entries, and a null list is ignored.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
	internal static class PageSizeHelper
	{
		public static void InitWithSystemPageSizes(PageSizes data)
		{
			if (data != null)
			{
				data.Clear();
				data.AddItem(Domain.Properties.Resources.PageSizeHelper_Letter, 8.5, 11.0);
				data.AddItem(Domain.Properties.Resources.PageSizeHelper_Legal, 8.5, 14.0);
				data.AddItem(Domain.Properties.Resources.PageSizeHelper_Tabloid, 11.0, 17.0);
				// Sizes are width then height in inches, with ISO sizes rounded to three decimals;
				// for example, A4 is 210 mm / 25.4 = 8.268 in.
				data.AddItem("A2", 16.535, 23.386);
				data.AddItem("A3", 11.693, 16.535);
				data.AddItem("A4", 8.268, 11.693);
				data.AddItem("A5", 5.827, 8.268);
				data.AddItem("B5", 6.929, 9.843);
				data.AddItem("B6", 4.921, 6.929);
				data.AddItem("4R", 4.0, 6.0);
				data.AddItem("5R", 5.0, 7.0);
				data.AddItem("6R", 6.0, 8.0);
				data.AddItem("8R", 8.0, 10.0);
			}
		}
	}
}
