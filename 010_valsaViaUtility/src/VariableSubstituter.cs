/*
 * Expands <%Name%> placeholders in user text with the current user, machine, domain, date and
 * time, and optionally with image name and size. Placeholders that are not recognised stay in the
 * text unchanged.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class VariableSubstituter
	{
		#region VariableSubstituter Method
		public static string ProcessString(string text)
		{
			// Null, empty or whitespace-only text is returned as is, so callers can get null back.
			if (string.IsNullOrWhiteSpace(text))
			{
				return text;
			}

			// Replace matches case-sensitively, so "<%username%>" is left untouched.
			text = text.Replace("<%UserName%>", Environment.UserName);
			text = text.Replace("<%MachineName%>", Environment.MachineName);
			text = text.Replace("<%DomainName%>", Environment.UserDomainName);
			// The time is read once, so date, time and date-time placeholders in one string all
			// show the same instant.
			DateTime clsNow = DateTime.Now;
			if (text.Contains("<%CurrentDate%>"))
			{
				string strValue = clsNow.ToShortDateString();
				text = text.Replace("<%CurrentDate%>", strValue);
			}
			if (text.Contains("<%CurrentTime%>"))
			{
				// 12-hour clock with the current culture's AM/PM designator. For example, 14:05:09
				// becomes "02:05:09 PM" under an English culture.
				string strValue = clsNow.ToString("hh:mm:ss tt");
				text = text.Replace("<%CurrentTime%>", strValue);
			}
			if (text.Contains("<%CurrentDateTime%>"))
			{
				string strValue = string.Format("{0} {1}", clsNow.ToShortDateString(), clsNow.ToString("hh:mm:ss tt"));
				text = text.Replace("<%CurrentDateTime%>", strValue);
			}

			return text;
		}
		public static string ProcessStringWithImageInfo(string text, ImageFileInfo imageInfo)
		{
			// The general placeholders are expanded first. The null check below is needed because
			// ProcessString returns null input unchanged.
			text = ProcessString(text);

			if (imageInfo != null && text != null)
			{
				text = text.Replace("<%ImageName%>", imageInfo.ImageName);
				if (text.Contains("<%ImageSize%>"))
				{
					// The size is width, then height, separated by a multiplication sign, for
					// example "800 × 600".
					string strValue = string.Format("{0} × {1}", imageInfo.Width, imageInfo.Height);
					text = text.Replace("<%ImageSize%>", strValue);
				}
			}

			return text;
		}
		public static bool ContainPossibleVariable(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}

			// This only looks for the opening "<%", so "a <%b" returns true even though no known
			// placeholder is present.
			return text.Contains("<%");
		}
		#endregion
	}
}
