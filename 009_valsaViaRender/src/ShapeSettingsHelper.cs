/*
 * Builds and applies per-shape style settings for an editor that treats shapes and shape groups
 * differently. The read side turns shapes into setting buckets (one shape's data keyed by
 * settings-type number) or bucket maps (shape → bucket). It walks group children and copies effect
 * data such as shadow, glow, wavy line and round corners into fresh objects. The write side pushes
 * a map, a single bucket or a ShapeDataSettings back onto shapes, either at group level or on each
 * child. In between, ConstructOldSettings and the union helpers cut or merge buckets so a command
 * can hold old and new values for undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Render
{
    #region ShapeSettingsHelper

    /// <summary>
    /// Stateless static helper: every method works only on its arguments, and all buckets and maps
    /// it returns are newly created on each call, so callers may change them without disturbing
    /// each other.
    /// </summary>
    public class ShapeSettingsHelper
    {
        #region Static functions to get settings from shapes

        //Get shape or shapegroup settings from a shape or list of shapes
        #region for Shape
        /// <summary>
        /// Get the settings from shape
        /// </summary>
        /// <param name="shape"></param>
        /// <returns>return null if failed</returns>
        public static ISettingBucket GetSettingsForSimpleShape(IShape shape)
        {
            // A null shape gives null rather than an empty bucket, and the map builders below pass
            // that null straight into their Add calls.
            if (shape == null)
                return null;

            // ShapePropertiesHelper decides which settings types a shape exposes; this method only
            // repackages whatever bucket it returns.
            ISettingBucket bucketShape = ShapePropertiesHelper.GetSettingBucketFromShape(shape);

            //Copy to SettingBucket
            SettingBucket bucket = new SettingBucket();

            // The result is a new SettingBucket filled by CopyFrom, so the returned object is
            // never the instance the helper returned; how deep that copy goes depends on CopyFrom.
            bucket.CopyFrom(bucketShape);
            return bucket;
        }

        /// <summary>
        /// Get the settings from the shapeGroup
        /// </summary>
        /// <param name="shape"></param>
        /// <returns>return null if failed</returns>
        public static ISettingBucketMap GetSettingsForShapeGroup(ShapeGroup shape)
        {
            // Stays null when the group is null, which the early return below hands back
            // unchanged.
            ISettingBucketMap settingsMap = null;

            if (shape == null)
                return null;

            // The map built here holds one entry for the group itself and one for each child the
            // group enumerates.
            settingsMap = new SettingBucketMap();

            //Add group properties
            ISettingBucket bucket = GetSettingsForSimpleShape(shape);
            // The group's own bucket is keyed by the group object before any child, so group-level
            // properties such as Misc stay apart from child values.
            settingsMap.Add(shape, bucket);

            //Add child shape properties
            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                ISettingBucket bucketChild = GetSettingsForSimpleShape(childShapeInfo.Shape);
                // Children are read with the simple-shape reader, so a child that is itself a
                // group gets only its own bucket here; its children are not added. Example: a
                // group G with children A and B yields three entries: G, A and B.
                settingsMap.Add(childShapeInfo.Shape, bucketChild);
            }

            return settingsMap;
        }

        /// <summary>
        /// Get the settings from the shapes
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        public static ISettingBucketMap GetSettingsForShapes(List<IShape> shapes)
        {
            // A null list gives null, but a list holding only nulls gives an empty map, because
            // null items are skipped below.
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                // Groups contribute a whole sub-map (group plus children), while plain shapes
                // contribute a single entry, so the result is flat and keyed by individual shape
                // objects.
                if (shape is ShapeGroup)
                {
                    ISettingBucketMap groupSettings = GetSettingsForShapeGroup(shape as ShapeGroup);
                    // Add with a map merges the group's entries into this map instead of nesting
                    // it.
                    settings.Add(groupSettings);
                    continue;
                }
                else
                {
                    // Plain shapes get one entry each. If the same shape object appears twice in
                    // the list, how the second Add is handled is up to SettingBucketMap.
                    ISettingBucket bucket = GetSettingsForSimpleShape(shape);
                    settings.Add(shape, bucket);
                    continue;
                }
            }

            return settings;
        }

        /// <summary>
        /// Get the settings from the shape
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ISettingBucketMap GetSettingsForShape(IShape shape)
        {
            // Single-shape form of GetSettingsForShapes: same group/simple split, but a null shape
            // gives null instead of an empty map.
            if (shape == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            if (shape is ShapeGroup)
            {
                ISettingBucketMap groupSettings = GetSettingsForShapeGroup(shape as ShapeGroup);
                // For a group the result holds the group entry and its children's entries; for a
                // plain shape it holds exactly one entry.
                settings.Add(groupSettings);
            }
            else
            {
                ISettingBucket bucket = GetSettingsForSimpleShape(shape);
                settings.Add(shape, bucket);
            }

            return settings;
        }

        #endregion


        /// <summary>
        /// Only items that pass one of the two ShapeTypeInfo checks get an entry; every other item
        /// is left out of the map.
        /// </summary>
        public static ISettingBucketMap GetBasicSettingsForGroupShapes(List<IShape> shapes)
        {
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                // For a non-group item the cast yields null, and that null is what the two
                // ShapeTypeInfo checks receive.
                ShapeGroup groupShape = shape as ShapeGroup;
                // The fill check comes first, so a group that passes both checks gets the full
                // basic bucket rather than the outline-only one.
                if (ShapeTypeInfo.SupportFillForShapeGroup(groupShape))
                {
                    // The shape's own StyleSettings parts and BlockText are handed straight to
                    // SetDataSettings, with no CopyFrom step like the effect getters further down
                    // use.
                    ISettingBucket bucket = GetBasicBucketSettings(shape.StyleSettings, shape.BlockText);
                    settings.Add(shape, bucket);
                }
                else if (ShapeTypeInfo.IsLineShape(groupShape))
                {
                    // Line-type groups expose only their outline settings, stored under the Line
                    // type.
                    ISettingBucket bucket = GetOutlineBucketSettings(shape.StyleSettings.LineSettings);
                    settings.Add(shape, bucket);
                }
            }

            return settings;
        }

        //Out Side Can modify settingbucket, but can't add or remove settings
        #region Basic Settings

        public static ISettingBucket GetBasicBucketSettings(StyleSettings settings, BlockText blockText)
        {
            // With both arguments null the bucket is still returned, just empty.
            ISettingBucket bucket = new SettingBucket();
            if (settings != null)
            {
                // Five style parts are stored, each under its ShapeSettingsType number cast to
                // int, which is the key the bucket uses for lookups.
                bucket.SetDataSettings((int)ShapeSettingsType.Font, settings.FontSettings);
                bucket.SetDataSettings((int)ShapeSettingsType.Line, settings.LineSettings);
                bucket.SetDataSettings((int)ShapeSettingsType.Fill, settings.FillSettings);
                bucket.SetDataSettings((int)ShapeSettingsType.TextEffect, settings.TextEffect);
                bucket.SetDataSettings((int)ShapeSettingsType.Misc, settings.MiscSettings);
            }

            if (blockText != null)
            {
                // BlockText is stored only when present, so shapes without block text have no
                // BlockText key at all.
                bucket.SetDataSettings((int)ShapeSettingsType.BlockText, blockText);
            }

            return bucket;
        }

        public static ISettingBucket GetOutlineBucketSettings(OutlineSettings settings)
        {
            // Same pattern as GetBasicBucketSettings, limited to the Line key.
            ISettingBucket bucket = new SettingBucket();
            if (settings != null)
            {
                // OutlineSettings is stored under the Line type, the same key
                // GetBasicBucketSettings uses for LineSettings, so both buckets can be matched
                // against each other by type.
                bucket.SetDataSettings((int)ShapeSettingsType.Line, settings);
            }

            return bucket;
        }

        #endregion

        #region Get/Update shape settings

        //Based on user operation to Get settings Map, then modify it by using UI
        //For Each Useful No NULL Settings, Get Same Type SettingsBucket From OriginalData
        //Then Construct Old Bucket to get oldSettings For Command to Undo and Redo 
        public static void UpdateOriginalBucket(ISettingBucket bucketNew, ref ISettingBucket bucketOld)
        {
            //Original bucket is empty, create a new bucket copy it.
            if (bucketOld.Count <= 0)
            {
                // An empty old bucket is replaced by a clone of the new one, so the ref argument
                // may point to a different object after the call. bucketOld must not be null,
                // since Count is read without a check.
                bucketOld = bucketNew.Clone() as ISettingBucket;
                return;
            }

            //If exist same type bucket, do nothing
            //If not exist same tpye bucket, remove same tpye bucket
            List<int> removeTypes = new List<int>();
            // Types are gathered first and removed in a second loop, so bucketOld is not changed
            // while it is being enumerated.
            foreach (DataSettingsItem dataItem in bucketOld)
            {
                if (dataItem == null)
                    continue;

                // A type that bucketNew also holds is kept with its old value; only the set of
                // types is trimmed, the values are not. Example: old {Font, Line, Fill} and new
                // {Line} leave old as {Line} with the original line values.
                if (bucketNew.ContainDataSettings(dataItem.DataType))
                    continue;

                removeTypes.Add(dataItem.DataType);
            }

            foreach (int removeTyep in removeTypes)
            {
                // After this loop bucketOld holds only the types that bucketNew also holds, which
                // is what an undo step needs to restore exactly what the new settings change.
                bucketOld.RemoveDataSettings(removeTyep);
            }
        }

        public static ISettingBucketMap ConstructOldSettings(ISettingBucketMap originalShapesData, ISettingBucket bucketNew)
        {
            // Without a new bucket there is nothing to match types against, so no old-settings map
            // is built.
            if (bucketNew == null)
                return null;

            //Copy original shapes settings
            SettingBucketMap clone = new SettingBucketMap();
            // The original map is copied first, so trimming the buckets below works on the clone's
            // entries and the caller's originalShapesData keeps its own map.
            clone.CopyFrom(originalShapesData);
            // Data exposes the clone's dictionary; a null dictionary ends the call with null.
            Dictionary<IShape, ISettingBucket> shapesData = clone.Data;
            if (shapesData == null)
                return null;

            //For Each Useful Not NULL Settings
            //Remove Other Type Settings, Then Get Original Old Settings
            foreach (var item in shapesData)
            {
                ISettingBucket oldBucket = item.Value;
                // Each shape's old bucket is trimmed to the types present in bucketNew. The local
                // oldBucket is what is passed by ref, so a bucket that UpdateOriginalBucket
                // replaces with a clone is not written back into the dictionary.
                UpdateOriginalBucket(bucketNew, ref oldBucket);
            }

            return clone;
        }

        //Get Union Settings For Common Function Useage
        public static void GetUnionSettingsForhapes(List<IShape> vShapes, ISettingBucket bucket)
        {
            // The target is cleared first, so a reused bucket never carries types from an earlier
            // call, and a null list leaves it empty.
            bucket.Clear();

            if (vShapes == null)
                return;

            // Merging is first-come: whichever shape first supplies a type decides that type's
            // value in the union.
            foreach (IShape vShape in vShapes)
            {
                if (vShape is ShapeGroup)
                {
                    ShapeGroup group = vShape as ShapeGroup;
                    // A group is represented by its children's settings rather than its own, each
                    // child read as a simple shape.
                    foreach (ChildShapeInfo childShapeInfo in group)
                    {
                        UnionSettingBucket(GetSettingsForSimpleShape(childShapeInfo.Shape), bucket);
                    }

                    // The group's Misc settings are added after its children, and only when no
                    // earlier shape supplied Misc. Example: if a child already gave Misc, the
                    // group's GroupRendering value is not used.
                    UnionSettingBucketForGroupMiscSettings(group, bucket);
                }
                else
                {
                    // Plain shapes are merged directly. Example: shapes A (Fill red) and B (Fill
                    // blue, Font) give a union of A's Fill and B's Font.
                    UnionSettingBucket(GetSettingsForSimpleShape(vShape), bucket);
                }
            }
        }

        public static ISettingBucket GetUnionSettingsForShapes(List<IShape> vShapes)
        {
            // Wrapper that gives the union a fresh bucket, so callers get a new object on each
            // call.
            ISettingBucket bucket = new SettingBucket();

            GetUnionSettingsForhapes(vShapes, bucket);

            return bucket;
        }

        /// <summary>
        /// Always returns a bucket, empty when the list is null or holds no ShapeGroup, so callers
        /// never need a null check.
        /// </summary>
        public static ISettingBucket GetGroupSettings(List<IShape> vShapes)
        {
            //Create Dummy Settings if no shapegroup exist for adding new shapegroup easily
            ISettingBucket dummySettings = new SettingBucket();

            //try to find first Fill Support ShapeGroup, Otherwise Try to Find First Line Support ShapeGroup.
            ShapeGroup largeFillSupportGroup = null;
            if (vShapes != null)
            {
                foreach (IShape shape in vShapes)
                {
                    ShapeGroup groupShape = shape as ShapeGroup;
                    // Non-group shapes are ignored; only ShapeGroup items can be chosen.
                    if (groupShape == null)
                        continue;

                    // The candidate is updated for every group, and the loop stops only at one
                    // that supports fill. Example: [rect, G1 (no fill), G2 (fill), G3] picks G2;
                    // [G1, G3] with neither supporting fill picks G3, the last group.
                    largeFillSupportGroup = groupShape;

                    if (ShapeTypeInfo.SupportFillForShapeGroup(groupShape))
                    {
                        break;
                    }
                }
            }

            if (largeFillSupportGroup != null)
            {
                // The chosen group's own bucket is read, not its children's, and copied into the
                // returned bucket.
                ISettingBucket setting = ShapePropertiesHelper.GetSettingBucketFromShape(largeFillSupportGroup);

                dummySettings.CopyFrom(setting);
            }

            return dummySettings;
        }

        /// <summary>
        /// Applies a map of per-shape buckets. Each listed shape looks up its own entry, so the map
        /// must be keyed by the same shape objects, for example one built by GetSettingsForShapes.
        /// </summary>
        public static void UpdateShapesSettings(List<IShape> shapes, ISettingBucketMap settings)
        {
            if (shapes == null || settings == null)
                return;

            ISettingBucket setting = null;

            foreach (IShape shape in shapes)
            {
                if (shape is ShapeGroup)
                {
                    // Groups are handed on so that both the group and each of its children get
                    // their own entries applied.
                    UpdateShapeGroupSetting(shape as ShapeGroup, settings);
                }
                else
                {
                    // The looked-up bucket is passed on even if the map has no entry for this
                    // shape; what happens with a missing entry depends on GetSettingBucket and
                    // UpdateShapeWithSettings.
                    setting = settings.GetSettingBucket(shape);

                    ShapePropertiesHelper.UpdateShapeWithSettings(shape, setting);
                }
            }
        }

        public static void UpdateShapeGroupSetting(ShapeGroup shape, ISettingBucketMap settings)
        {
            ISettingBucket setting = null;

            if (shape == null || settings == null)
                return;

            // The group's own entry is applied before its children's, in the same order
            // GetSettingsForShapeGroup stores them.
            setting = settings.GetSettingBucket(shape);

            ShapePropertiesHelper.UpdateShapeWithSettings(shape, setting);

            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                // Each child gets its own entry from the map, which lets a restored map put back
                // different values per child.
                setting = settings.GetSettingBucket(childShapeInfo.Shape);

                ShapePropertiesHelper.UpdateShapeWithSettings(childShapeInfo.Shape, setting);
            }
        }

        /// <summary>
        /// Applies one bucket either to the group object alone or, when bGroupLevel is false, to
        /// every child. The group and its children are never both updated in one call.
        /// </summary>
        public static void UpdateShapeGroupSetting(ShapeGroup shape, ISettingBucket setting, bool bGroupLevel)
        {
            if (shape == null || setting == null)
                return;

            if (!bGroupLevel)
            {
                foreach (ChildShapeInfo childShapeInfo in shape)
                {
                    // Every child receives the same bucket, so children that differed end up with
                    // the same values for the types in it.
                    ShapePropertiesHelper.UpdateShapeWithSettings(childShapeInfo.Shape, setting);
                }
            }
            else
            {
                ShapePropertiesHelper.UpdateShapeWithSettings(shape, setting);
            }
        }

        public static void UpdateShapeGroupMiscSettings(ShapeGroup shape, ShapeMiscSettings setting)
        {
            if (shape == null || setting == null)
                return;

            // The group's existing MiscSettings object is filled in place by CopyFrom, so anything
            // holding a reference to it sees the new values.
            shape.StyleSettings.MiscSettings.CopyFrom(setting);
        }

        #endregion

        #region For DataSettings

        /// <summary>
        /// Single-bucket form: each shape in the list is handed to UpdateShapeSettings, which picks
        /// group or child level from the bucket.
        /// </summary>
        public static void UpdateShapesSettings(List<IShape> shapes, ISettingBucket setting)
        {
            if (shapes == null || setting == null)
                return;

            foreach (IShape shape in shapes)
            {
                UpdateShapeSettings(shape, setting);
            }
        }

        public static void UpdateShapeSettings(IShape shape, ISettingBucket setting)
        {
            if (shape == null || setting == null)
                return;

            if (shape is ShapeGroup)
            {
                // The level comes from the bucket's IsGroupLevel flag, not from the group's
                // GroupRendering setting as ShouldUpdateOnGroupLevel would give.
                bool bGroupLevel = setting.IsGroupLevel;

                UpdateShapeGroupSetting(shape as ShapeGroup, setting, bGroupLevel);
            }
            else
            {
                ShapePropertiesHelper.UpdateShapeWithSettings(shape, setting);
            }
        }

        /// <summary>
        /// Same as the overload above, except the caller picks the level instead of the bucket's
        /// flag.
        /// </summary>
        public static void UpdateShapeSettings(IShape shape, ISettingBucket setting, bool bGroupLevel)
        {
            if (shape == null || setting == null)
                return;

            if (shape is ShapeGroup)
            {
                UpdateShapeGroupSetting(shape as ShapeGroup, setting, bGroupLevel);
            }
            else
            {
                ShapePropertiesHelper.UpdateShapeWithSettings(shape, setting);
            }
        }

        //多个Setting 设定 对应多个形状设定
        #region Multi Settings
        public static void UpdateShapeSettings(IShape shape, ShapeDataSettings setting)
        {
            // Every shape that ShapeTraverse.ProcessShape hands to the callback is updated through
            // UpdateSimpleShapeSettings, which also refreshes that shape's resources.
            ShapeTraverse.ProcessShape(shape, delegate(IShape simpleShape)
            {
                UpdateSimpleShapeSettings(simpleShape, setting);
            });
        }

        public static void UpdateShapeSettings(IShape shape, ShapeDataSettings setting, bool bGroupLevel)
        {
            if (shape == null || setting == null)
                return;

            // Group-level updates go to the group object alone through ConfigShapeWithSettings,
            // without the auto-size check and resource refresh that UpdateSimpleShapeSettings
            // adds.
            if (shape is ShapeGroup && bGroupLevel)
            {
                ShapeDataSettingsHelper.ConfigShapeWithSettings(shape, setting);
            }
            else
            {
                // A plain shape, or a group updated at child level, goes through ShapeTraverse,
                // with each visited shape updated on its own.
                ShapeTraverse.ProcessShape(shape, delegate(IShape simpleShape)
                {
                    UpdateSimpleShapeSettings(simpleShape, setting);
                });
            }
        }

        public static void UpdateShapesSettings(List<IShape> shapes, ShapeDataSettings setting)
        {
            if (shapes == null || setting == null)
                return;

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                // The level is decided per shape, so one call can update some groups as a whole
                // and others child by child.
                bool bGroupLevel = ShouldUpdateOnGroupLevel(shape);

                UpdateShapeSettings(shape, setting, bGroupLevel);
            }
        }

        public static void UpdateShapesSettings(List<IShape> shapes, ShapeDataSettings setting, bool bGroupLevel)
        {
            if (shapes == null || setting == null)
                return;

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                // Here a single caller-given level is used for every shape in the list, unlike the
                // overload above.
                UpdateShapeSettings(shape, setting, bGroupLevel);
            }
        }

        #region Helper
        //Determine Where to Update Data, Group Or Shape
        public static bool ShouldUpdateOnGroupLevel(IShape shape)
        {
            // Plain shapes are always updated on themselves, so only groups can return true.
            if (!(shape is ShapeGroup))
                return false;

            // Only GroupRendering == Yes counts; any other value means the group's children are
            // updated one by one.
            if (shape.StyleSettings.MiscSettings.GroupRendering == GroupRenderingType.Yes)
                return true;
            else
                return false;
        }

        public static void SetShapeFillColor(IShape shape, Color cr)
        {
            if (shape == null)
                return;

            // Groups are not coloured themselves; the colour goes down to every child, through
            // nested groups as well.
            if (shape is ShapeGroup)
            {
                ShapeGroup group = shape as ShapeGroup;
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    SetShapeFillColor(childShapeInfo.Shape, cr);
                }
            }
            else
            {
                // FillType is switched to Color before the colour is set, so the new colour takes
                // effect even if the shape had another fill type before.
                shape.StyleSettings.FillSettings.FillType = FillType.Color;
                shape.StyleSettings.FillSettings.Color.SetColor(cr);
                // The resource refresh is requested with the Fill settings type here.
                shape.UpdateShapeEffectResource(ShapeSettingsType.Fill);
            }
        }

        public static void SetShapeOutlineColor(IShape shape, Color cr)
        {
            if (shape == null)
                return;

            if (shape is ShapeGroup)
            {
                ShapeGroup group = shape as ShapeGroup;
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    SetShapeOutlineColor(childShapeInfo.Shape, cr);
                }
            }
            else
            {
                // Same pattern as SetShapeFillColor, but for the outline: type set to Color first,
                // then the colour, then a Line resource refresh.
                shape.StyleSettings.LineSettings.OutlineType = OutlineType.Color;
                shape.StyleSettings.LineSettings.Color.SetColor(cr);
                // The resource refresh is requested with the Line settings type here.
                shape.UpdateShapeEffectResource(ShapeSettingsType.Line);
            }
        }

        #endregion
        #endregion
        #endregion

        #region ShadowData

        public static ShadowSettings GetShadowSettingsFromShape(IShape shape)
        {
            if (shape == null)
                return null;

            ShadowSettings shadowSettings = null;
            ShapeGroup group = shape as ShapeGroup;
            // A plain shape yields a copy of its shadow only when ShapeTypeInfo says it supports
            // shadows; otherwise the result stays null.
            if (group == null)
            {
                if (ShapeTypeInfo.SupportShadow(shape))
                {
                    // A new ShadowSettings is filled by CopyFrom, so callers never get the shape's
                    // own settings object.
                    shadowSettings = new ShadowSettings();
                    shadowSettings.CopyFrom(shape.StyleSettings.EffectSettings.ShadowSettings);                   
                }
            }
            else
            {
                // For a group, children are searched in order, going into nested groups, and the
                // first child that yields a shadow wins.
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    shadowSettings = GetShadowSettingsFromShape(childShapeInfo.Shape);
                    if (shadowSettings != null)
                        break;
                }
            }

            return shadowSettings;
        }

        #region Get Shadow Data
        //Get Shadow Data For Shape And Shapegroup
        public static ISettingBucket GetShadowBucketForSimpleShape(IShape shape)
        {
            // Groups are rejected here; group shadow data comes from
            // GetShadowBucketMapForShapeGroup instead.
            if (shape == null || shape is ShapeGroup)
                return null;

            if (!ShapeTypeInfo.SupportShadow(shape))
                return null;

            // Goes through GetShadowButcket, which stores a copy under the Shadow key.
            return GetShadowButcket(shape.StyleSettings.EffectSettings.ShadowSettings);
        }

        public static ISettingBucketMap GetShadowBucketMapForShapeGroup(ShapeGroup shape)
        {
            ISettingBucketMap settingsMap = null;

            // The group itself must pass SupportShadow. When it fails, the whole group and every
            // child is skipped, and null is returned.
            if (shape == null || !ShapeTypeInfo.SupportShadow(shape))
                return null;

            settingsMap = new SettingBucketMap();

            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                IShape item = childShapeInfo.Shape;
                if (item is ShapeGroup)
                {
                    // Nested groups are handled recursively, and their entries are merged into
                    // this map when the nested group supports shadows.
                    ISettingBucketMap childMap = GetShadowBucketMapForShapeGroup(item as ShapeGroup);
                    if (childMap != null)
                    {
                        settingsMap.Add(childMap);
                    }
                }
                else
                {
                    // Children that don't support shadows give null and get no entry, so the map
                    // holds only shapes with shadow data.
                    ISettingBucket bucketChild = GetShadowBucketForSimpleShape(item);
                    if (bucketChild != null)
                    {
                        settingsMap.Add(item, bucketChild);
                    }
                }
            }

            return settingsMap;
        }

        //Get Shadow Data From ShadowSettings
        //Using ShadowSettings to Return Sperate Clone ShadowSettings prevent Modify them.
        public static ISettingBucket GetShadowButcket(ShadowSettings data)
        {
            // A null ShadowSettings gives a null bucket, not an empty one.
            if (data == null)
                return null;

            //Copy from original data
            ShadowSettings copiedData = new ShadowSettings();
            // The bucket holds a new object filled from data, so editing it does not write through
            // to the shape's EffectSettings.
            copiedData.CopyFrom(data);

            SettingBucket bucket = new SettingBucket();
            // Only the Shadow key is set, so matching this bucket against others by type picks up
            // shadow data alone.
            bucket.SetDataSettings((int)ShapeSettingsType.Shadow, copiedData);

            return bucket;
        }

        //Get ShadowSettings for all types shapes
        //Get All Shape Data No Permission Check Here.
        public static ISettingBucketMap GetShadowBucketMapForShapes(List<IShape> shapes)
        {
            // A null list gives null, unlike GetShadowSettingsForShapes, which gives an empty map.
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                if (shape is ShapeGroup)
                {
                    ISettingBucketMap groupSettings = GetShadowBucketMapForShapeGroup(shape as ShapeGroup);
                    // The group's map is merged without a null check, even though
                    // GetShadowBucketMapForShapeGroup returns null for groups without shadow
                    // support.
                    settings.Add(groupSettings);
                }
                else
                {
                    // Plain shapes without shadow support get no entry.
                    ISettingBucket bucket = GetShadowBucketForSimpleShape(shape);
                    if (bucket != null)
                    {
                        settings.Add(shape, bucket);
                    }
                }
            }

            return settings;
        }

        public static ISettingBucketMap GetShadowSettingsForShapes(List<IShape> shapes)
        {
            // Always returns a map, empty for a null list.
            ISettingBucketMap settins = new SettingBucketMap();
            if (shapes == null)
                return settins;

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                ShapeGroup group = shape as ShapeGroup;
                if (group == null)
                {
                    // Unlike GetShadowBucketMapForShapes, no SupportShadow check is made here;
                    // every plain shape reached gets an entry built from its current
                    // ShadowSettings.
                    AddShapeShadowData(settins, shape);
                }
                else
                {
                    foreach (ChildShapeInfo childShapeInfo in group)
                    {
                        // Each child of a group goes through AddShapeShadowData, which goes
                        // further into nested groups, so only plain shapes end up as keys.
                        AddShapeShadowData(settins, childShapeInfo.Shape);
                    }
                }
            }

            return settins;
        }

        public static ShadowSettings GetFirstShadowSettingsForShapes(List<IShape> shapes)
        {
            ShadowSettings shadowSettings = null;
            // A null or empty list gives null; otherwise this is the shadow copy of the first
            // shape, in list order, that yields one.
            if (shapes == null || shapes.Count <= 0)
                return null;

            foreach (IShape shape in shapes)
            {
                // Groups are searched child-first through GetShadowSettingsFromShape, so a group
                // counts through its first child with shadow support.
                shadowSettings = GetShadowSettingsFromShape(shape);
                if (shadowSettings != null)
                    break;
            }

            return shadowSettings;
        }
        #endregion

        #endregion

        #region Glow Data

        public static GlowSettings GetGlowSettingsFromShape(IShape shape)
        {
            if (shape == null)
                return null;

            GlowSettings glowSettings = null;
            ShapeGroup group = shape as ShapeGroup;
            // Mirrors GetShadowSettingsFromShape with SupportGlow and GlowSettings: plain shapes
            // yield a copy or null, and groups yield their first child's result.
            if (group == null)
            {
                if (ShapeTypeInfo.SupportGlow(shape))
                {
                    // A new GlowSettings is filled by CopyFrom, so the shape's own object is never
                    // returned.
                    glowSettings = new GlowSettings();
                    glowSettings.CopyFrom(shape.StyleSettings.EffectSettings.GlowSettings);
                }
            }
            else
            {
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    glowSettings = GetGlowSettingsFromShape(childShapeInfo.Shape);
                    if (glowSettings != null)
                        break;
                }
            }

            return glowSettings;
        }

        #region Get Glow Data
        //Get Glow Data For Shape And Shapegroup
        public static ISettingBucket GetGlowBucketForSimpleShape(IShape shape)
        {
            // Groups give null here; group glow data is collected by
            // GetGlowBucketMapForShapeGroup.
            if (shape == null || shape is ShapeGroup)
                return null;

            if (!ShapeTypeInfo.SupportGlow(shape))
                return null;

            return GetGlowButcket(shape.StyleSettings.EffectSettings.GlowSettings);
        }

        public static ISettingBucketMap GetGlowBucketMapForShapeGroup(ShapeGroup shape)
        {
            ISettingBucketMap settingsMap = null;

            // As with shadows, a group that fails SupportGlow is skipped as a whole, including its
            // children.
            if (shape == null || !ShapeTypeInfo.SupportGlow(shape))
                return null;

            settingsMap = new SettingBucketMap();

            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                IShape item = childShapeInfo.Shape;
                if (item is ShapeGroup)
                {
                    // Nested groups are handled recursively and merged only when they return a
                    // map.
                    ISettingBucketMap childMap = GetGlowBucketMapForShapeGroup(item as ShapeGroup);
                    if (childMap != null)
                    {
                        settingsMap.Add(childMap);
                    }
                }
                else
                {
                    // Only children that support glow get an entry.
                    ISettingBucket bucketChild = GetGlowBucketForSimpleShape(item);
                    if (bucketChild != null)
                    {
                        settingsMap.Add(item, bucketChild);
                    }
                }
            }

            return settingsMap;
        }

        //Get Glow Data From GlowSettings
        //Using GlowSettings to Return Sperate Clone GlowSettings prevent Modify them.
        public static ISettingBucket GetGlowButcket(GlowSettings data)
        {
            if (data == null)
                return null;

            //Copy from original data
            GlowSettings copiedData = new GlowSettings();
            // The bucket gets a new GlowSettings filled from data, so edits to it don't reach the
            // shape.
            copiedData.CopyFrom(data);

            SettingBucket bucket = new SettingBucket();
            // Stored under the Glow key alone.
            bucket.SetDataSettings((int)ShapeSettingsType.Glow, copiedData);

            return bucket;
        }
        //Get Glow Data Settings End
        #endregion
        //Get GlowSettings for all types shapes
        public static ISettingBucketMap GetGlowBucketMapForShapes(List<IShape> shapes)
        {
            // Same shape as GetShadowBucketMapForShapes: null for a null list, and null items are
            // skipped.
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                if (shape is ShapeGroup)
                {
                    ISettingBucketMap groupSettings = GetGlowBucketMapForShapeGroup(shape as ShapeGroup);
                    // The group's map is merged without a null check, as in the shadow version.
                    settings.Add(groupSettings);
                }
                else
                {
                    ISettingBucket bucket = GetGlowBucketForSimpleShape(shape);
                    if (bucket != null)
                    {
                        settings.Add(shape, bucket);
                    }
                }
            }

            return settings;
        }

        public static GlowSettings GetFirstGlowSettingsForShapes(List<IShape> shapes)
        {
            GlowSettings glowSettings = null;
            // Returns the glow copy of the first shape, in list order, that yields one; null for a
            // null or empty list.
            if (shapes == null || shapes.Count <= 0)
                return null;

            foreach (IShape shape in shapes)
            {
                glowSettings = GetGlowSettingsFromShape(shape);
                if (glowSettings != null)
                    break;
            }

            return glowSettings;
        }
        #endregion

        #region Wavy Line Data

        public static WavyLineSettings GetWavyLineSettingsFromShape(IShape shape)
        {
            if (shape == null)
                return null;

            WavyLineSettings wavyLineSettings = null;
            ShapeGroup group = shape as ShapeGroup;
            // Same search as the shadow and glow getters, with SupportWavyLine deciding which
            // plain shapes count.
            if (group == null)
            {
                if (ShapeTypeInfo.SupportWavyLine(shape))
                {
                    wavyLineSettings = new WavyLineSettings();
                    // The returned WavyLineSettings is a new object filled by CopyFrom.
                    wavyLineSettings.CopyFrom(shape.StyleSettings.EffectSettings.WavyLineSettings);
                }
            }
            else
            {
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    wavyLineSettings = GetWavyLineSettingsFromShape(childShapeInfo.Shape);
                    if (wavyLineSettings != null)
                        break;
                }
            }

            return wavyLineSettings;
        }

        //Get WavyLineSettings for all types shapes
        public static ISettingBucketMap GetWavyLineBucketMapForShapes(List<IShape> shapes)
        {
            // A null list gives null; otherwise groups add their sub-maps and plain shapes add a
            // bucket only when they support wavy lines.
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                if (shape is ShapeGroup)
                {
                    ISettingBucketMap groupSettings = GetWavyLineBucketMapForShapeGroup(shape as ShapeGroup);
                    // The group's map is merged without a null check, as in the shadow and glow
                    // versions.
                    settings.Add(groupSettings);
                }
                else
                {
                    ISettingBucket bucket = GetWavyLineBucketForSimpleShape(shape);
                    if (bucket != null)
                    {
                        settings.Add(shape, bucket);
                    }
                }
            }

            return settings;
        }

        public static ISettingBucketMap GetWavyLineBucketMapForShapeGroup(ShapeGroup shape)
        {
            ISettingBucketMap settingsMap = null;

            // A group failing SupportWavyLine is skipped along with all of its children.
            if (shape == null || !ShapeTypeInfo.SupportWavyLine(shape))
                return null;

            settingsMap = new SettingBucketMap();

            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                IShape item = childShapeInfo.Shape;
                if (item is ShapeGroup)
                {
                    // Recursion into nested groups, merging only non-null maps.
                    ISettingBucketMap childMap = GetWavyLineBucketMapForShapeGroup(item as ShapeGroup);
                    if (childMap != null)
                    {
                        settingsMap.Add(childMap);
                    }
                }
                else
                {
                    ISettingBucket bucketChild = GetWavyLineBucketForSimpleShape(item);
                    if (bucketChild != null)
                    {
                        settingsMap.Add(item, bucketChild);
                    }
                }
            }

            return settingsMap;
        }

        public static ISettingBucket GetWavyLineBucketForSimpleShape(IShape shape)
        {
            // Groups are not handled here and give null.
            if (shape == null || shape is ShapeGroup)
                return null;

            if (!ShapeTypeInfo.SupportWavyLine(shape))
                return null;

            // Copied out through GetWavyLineButcket under the WavyLine key.
            return GetWavyLineButcket(shape.StyleSettings.EffectSettings.WavyLineSettings);
        }

        public static ISettingBucket GetWavyLineButcket(WavyLineSettings data)
        {
            if (data == null)
                return null;

            //Copy from original data
            WavyLineSettings copiedData = new WavyLineSettings();
            // A copy is made so the bucket's settings are a new object, not the shape's own one.
            copiedData.CopyFrom(data);

            SettingBucket bucket = new SettingBucket();
            bucket.SetDataSettings((int)ShapeSettingsType.WavyLine, copiedData);

            return bucket;
        }

        public static WavyLineSettings GetFirstWavyLineSettingsForShapes(List<IShape> shapes)
        {
            WavyLineSettings wavyLineSettings = null;
            // First wavy-line copy found in list order, or null when the list is null or empty.
            if (shapes == null || shapes.Count <= 0)
                return null;

            foreach (IShape shape in shapes)
            {
                wavyLineSettings = GetWavyLineSettingsFromShape(shape);
                if (wavyLineSettings != null)
                    break;
            }

            return wavyLineSettings;
        }

        #endregion

        #region Round Corners

        public static RoundCornersSettings GetRoundCornersSettingsFromShape(IShape shape)
        {
            if (shape == null)
                return null;

            RoundCornersSettings roundCornersSettings = null;
            ShapeGroup group = shape as ShapeGroup;
            // Same pattern again, with SupportRoundCorners and EffectSettings.RoundCorners.
            if (group == null)
            {
                if (ShapeTypeInfo.SupportRoundCorners(shape))
                {
                    roundCornersSettings = new RoundCornersSettings();
                    // The returned RoundCornersSettings is a new object filled by CopyFrom.
                    roundCornersSettings.CopyFrom(shape.StyleSettings.EffectSettings.RoundCorners);
                }
            }
            else
            {
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    roundCornersSettings = GetRoundCornersSettingsFromShape(childShapeInfo.Shape);
                    if (roundCornersSettings != null)
                        break;
                }
            }

            return roundCornersSettings;
        }

        //Get RoundCornersSettings for all types shapes
        public static ISettingBucketMap GetRoundCornersBucketMapForShapes(List<IShape> shapes)
        {
            // A null list gives null; null items are skipped; groups and plain shapes go to their
            // own builders.
            if (shapes == null)
                return null;

            ISettingBucketMap settings = new SettingBucketMap();

            foreach (IShape shape in shapes)
            {
                if (shape == null)
                    continue;

                if (shape is ShapeGroup)
                {
                    ISettingBucketMap groupSettings = GetRoundCornersBucketMapForShapeGroup(shape as ShapeGroup);
                    // The group's map is merged without a null check, as in the other effect
                    // builders.
                    settings.Add(groupSettings);
                }
                else
                {
                    ISettingBucket bucket = GetRoundCornersBucketForSimpleShape(shape);
                    if (bucket != null)
                    {
                        settings.Add(shape, bucket);
                    }
                }
            }

            return settings;
        }

        public static ISettingBucketMap GetRoundCornersBucketMapForShapeGroup(ShapeGroup shape)
        {
            ISettingBucketMap settingsMap = null;

            // A group failing SupportRoundCorners yields null, so none of its children are
            // reported.
            if (shape == null || !ShapeTypeInfo.SupportRoundCorners(shape))
                return null;

            settingsMap = new SettingBucketMap();

            foreach (ChildShapeInfo childShapeInfo in shape)
            {
                IShape item = childShapeInfo.Shape;
                if (item is ShapeGroup)
                {
                    // Nested groups are handled recursively and merged only when they return a
                    // map.
                    ISettingBucketMap childMap = GetRoundCornersBucketMapForShapeGroup(item as ShapeGroup);
                    if (childMap != null)
                    {
                        settingsMap.Add(childMap);
                    }
                }
                else
                {
                    ISettingBucket bucketChild = GetRoundCornersBucketForSimpleShape(item);
                    if (bucketChild != null)
                    {
                        settingsMap.Add(item, bucketChild);
                    }
                }
            }

            return settingsMap;
        }

        public static ISettingBucket GetRoundCornersBucketForSimpleShape(IShape shape)
        {
            // Groups give null here; group data comes from GetRoundCornersBucketMapForShapeGroup.
            if (shape == null || shape is ShapeGroup)
                return null;

            if (!ShapeTypeInfo.SupportRoundCorners(shape))
                return null;

            // Copied out through GetRoundCornersButcket under the RoundCorners key.
            return GetRoundCornersButcket(shape.StyleSettings.EffectSettings.RoundCorners);
        }

        public static ISettingBucket GetRoundCornersButcket(RoundCornersSettings data)
        {
            if (data == null)
                return null;

            //Copy from original data
            RoundCornersSettings copiedData = new RoundCornersSettings();
            // The bucket holds a new object, so edits don't reach the shape.
            copiedData.CopyFrom(data);

            SettingBucket bucket = new SettingBucket();
            // RoundCorners is also the one type that UpdateSimpleShapeSettings answers with a full
            // UpdateResource.
            bucket.SetDataSettings((int)ShapeSettingsType.RoundCorners, copiedData);

            return bucket;
        }

        public static RoundCornersSettings GetFirstRoundCornersForShapes(List<IShape> shapes)
        {
            RoundCornersSettings roundCorners = null;
            // First round-corners copy found in list order, or null when the list is null or
            // empty.
            if (shapes == null || shapes.Count <= 0)
                return null;

            foreach (IShape shape in shapes)
            {
                roundCorners = GetRoundCornersSettingsFromShape(shape);
                if (roundCorners != null)
                    break;
            }

            return roundCorners;
        }

        #endregion

        #region Private Functions

        //If Target have different data type, add data type to target
        //If Target Have same Data Type, Do Nothing
        private static void UnionSettingBucket(ISettingBucket bucketSource, ISettingBucket bucketTarget)
        {
            if (bucketSource == null || bucketTarget == null)
                return;

            foreach (DataSettingsItem item in bucketSource)
            {
                // A type already in the target is kept as is, so the earliest source wins for each
                // type.
                if (!bucketTarget.ContainDataSettings(item.DataType))
                {
                    // Each added value is a Clone of the source item cast to IDataSettings, so the
                    // target does not store the source bucket's own items.
                    bucketTarget.SetDataSettings(item.DataType, item.Settings.Clone() as IDataSettings);
                }
            }

            return;
        }

        //Special Case For ShapeGroup MiscSetting
        private static void UnionSettingBucketForGroupMiscSettings(ShapeGroup shapeGroup, ISettingBucket bucketTarget)
        {
            if (shapeGroup == null || bucketTarget == null)
                return;

            // Misc already supplied, for example by a child, takes precedence over the group's own
            // Misc.
            if (bucketTarget.ContainDataSettings((int)ShapeSettingsType.Misc))
                return;

            ShapeMiscSettings miscSettings = new ShapeMiscSettings();
            // The group's MiscSettings are copied into a new object before being stored.
            miscSettings.CopyFrom(shapeGroup.StyleSettings.MiscSettings);

            bucketTarget.SetDataSettings((int)ShapeSettingsType.Misc, miscSettings);
        }

        private static void AddShapeShadowData(ISettingBucketMap map, IShape shape)
        {
            if (shape == null)
                return;

            ShapeGroup group = shape as ShapeGroup;
            if (group == null)
            {
                // No SupportShadow check is made, so each plain shape reached adds an entry;
                // GetShadowButcket gives null when ShadowSettings is null.
                ISettingBucket setting = GetShadowButcket(shape.StyleSettings.EffectSettings.ShadowSettings);
                map.Add(shape, setting);
            }
            else
            {
                foreach (ChildShapeInfo childShapeInfo in group)
                {
                    // Groups add nothing for themselves; nested groups are walked until plain
                    // shapes are reached.
                    AddShapeShadowData(map, childShapeInfo.Shape);
                }
            }
        }
        #region For DataSettings

        private static void UpdateSimpleShapeSettings(IShape shape, ShapeDataSettings setting)
        {
            if (shape == null || setting == null)
                return;

            // The settings are applied first, then text auto-size is checked, then resources are
            // refreshed, so the refresh sees the final size and settings.
            ShapeDataSettingsHelper.ConfigShapeWithSettings(shape, setting);

            UtilShape.CheckSimpleShapeAutoSizeForText(shape);

            ShapeSettingsType type = setting.SettingsType;
            // Round-corner changes trigger a full UpdateResource, while every other type asks only
            // for the effect resource of its own SettingsType.
            if (type == ShapeSettingsType.RoundCorners)
            {
                shape.UpdateResource();
            }
            else
            {
                shape.UpdateShapeEffectResource(setting.SettingsType);
            }
        }
        #endregion

        #endregion

        #endregion
    }

    #endregion
}
