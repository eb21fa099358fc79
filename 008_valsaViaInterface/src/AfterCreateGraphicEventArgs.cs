/*
 * Empty event arguments and their handler delegate, signalling only that a graphic was created.
 */
using System;

namespace valsaVia.Interface
{
	public class AfterCreateGraphicEventArgs : EventArgs
	{
		public AfterCreateGraphicEventArgs()
		{
		}
	}

	public delegate void AfterCreateGraphicEventHandler(object sender, AfterCreateGraphicEventArgs e);
}
