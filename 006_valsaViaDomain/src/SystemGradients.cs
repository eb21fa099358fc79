/*
 * Supplies the built-in gradient gallery: seven named two-colour linear gradients. Create makes
 * each one from a start colour, an end colour and an angle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The gradients that come with the program.
    /// </summary>
    internal static class SystemGradients
    {
        /// <summary>
        /// A new list on every call: two-colour linear gradients.
        /// </summary>
        public static List<GradientGalleryItem> GetSystemGradients()
        {
            // A fresh list with fresh items on each call, so a caller may change them without
            // affecting later calls.
            List<GradientGalleryItem> items = new List<GradientGalleryItem>();
            items.Add(Create("Silver", Color.White, Color.Silver, 90));
            items.Add(Create("Sky", Color.LightSkyBlue, Color.RoyalBlue, 90));
            items.Add(Create("Sunset", Color.Gold, Color.OrangeRed, 90));
            items.Add(Create("Grass", Color.PaleGreen, Color.ForestGreen, 90));
            items.Add(Create("Rose", Color.MistyRose, Color.Crimson, 90));
            items.Add(Create("Night", Color.SlateGray, Color.Black, 90));
            items.Add(Create("Horizon", Color.LightYellow, Color.SteelBlue, 0));
            return items;
        }

        /// <summary>
        /// Both colours are converted with SimpleColor.FromDotNetColor and stored in item.Data
        /// together with the angle. The name is stored as given.
        /// </summary>
        private static GradientGalleryItem Create(string name, Color start, Color end, double angle)
        {
            GradientGalleryItem item = new GradientGalleryItem();
            item.Name = name;
            item.Data.StartingColor = SimpleColor.FromDotNetColor(start);
            item.Data.EndingColor = SimpleColor.FromDotNetColor(end);
            item.Data.Angle = angle;
            return item;
        }
    }
}
