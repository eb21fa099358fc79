/*
 * Three component-model attributes that look up a category, description or display name under a
 * resource key. The resources come from the given type's resource file. If the lookup yields null,
 * empty or whitespace, the key is shown as "[[key]]" so the missing entry is easy to see.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace valsaVia.Utility
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly ResourceManager _resourceManager;
        private readonly string _resourceKey;

        public LocalizedCategoryAttribute(string resourceKey, Type resourceType)
        {
            // The resource type picks the resource file whose strings are read. Lookups use the
            // current UI culture.
            _resourceManager = new ResourceManager(resourceType);
            _resourceKey = resourceKey;
        }

        /// <summary>
        /// The value passed in is ignored; the stored key is always used. CategoryAttribute caches
        /// the result the first time Category is read.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            string localizedString = _resourceManager.GetString(_resourceKey);

            if (!string.IsNullOrWhiteSpace(localizedString))
            {
                return localizedString;
            }
            else
            {
                // For the key "Layout", a missing string shows as "[[Layout]]".
                return string.Format("[[{0}]]", _resourceKey);
            }
        }
    }

    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly ResourceManager _resourceManager;
        private readonly string _resourceKey;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceManager = new ResourceManager(resourceType);
            _resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                // Unlike the category attribute, the description is looked up again on every read.
                string localizedString = _resourceManager.GetString(_resourceKey);

                if (!string.IsNullOrWhiteSpace(localizedString))
                {
                    return localizedString;
                }
                else
                {
                    return string.Format("[[{0}]]", _resourceKey);
                }
            }
        }
    }

    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly ResourceManager _resourceManager;
        private readonly string _resourceKey;

        public LocalizedDisplayNameAttribute(string resourceKey, Type resourceType)
        {
            _resourceManager = new ResourceManager(resourceType);
            _resourceKey = resourceKey;
        }

        public override string DisplayName
        {
            get
            {
                // Also looked up on each read, with the same "[[key]]" fallback.
                string localizedString = _resourceManager.GetString(_resourceKey);

                if (!string.IsNullOrWhiteSpace(localizedString))
                {
                    return localizedString;
                }
                else
                {
                    return string.Format("[[{0}]]", _resourceKey);
                }
            }
        }
    }
}
