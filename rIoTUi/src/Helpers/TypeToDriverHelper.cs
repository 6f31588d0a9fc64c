/*
 * Static registry that maps object types to UI driver objects, with one dictionary for each kind
 * of action. The Add methods register drivers. MainUiHelper looks them up by the selected tag's
 * runtime type and then calls methods on them by reflection, using the name constants below.
 * Lookup tries the exact type first, then only its direct base type: a driver registered for A
 * serves B : A but not C : B. All state is static and shared by every caller.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace rIoTUi.Helpers
{
    public static class TypeToDriverHelper
    {
        #region Consts

        /// <summary>
        /// Method names passed to Type.GetMethod on drivers; each must match a public driver method
        /// exactly, or GetMethod returns null.
        /// </summary>
        public const string FilterMenuItemsFunc = "FilterMenuItems";
        public const string SelectedFunc = "Selected";
        public const string GetColumnHeadersFunc = "GetColumnHeaders";
        public const string CreateLviFunc = "CreateLvi";
        public const string AddToTreeViewFunc = "AddToTreeView";
        public const string UpdateTreeViewFunc = "UpdateTreeView";
        public const string RemoveFromTreeViewFunc = "RemoveFromTreeView";
        public const string AddToSelectionFunc = "AddToSelection";
        public const string DeleteAllFromSelectionFunc = "DeleteAllFromSelection";
        public const string EditSelectionFunc = "EditSelection";
        public const string DeleteSelectionFunc = "DeleteSelection";
        public const string CopyLviToClipboardFunc = "CopyLviToClipboard";
        public const string PasteAndCreateFunc = "PasteAndCreate";
        public const string GetColumnPrefixFunc = "GetColumnPrefix";
        public const string CloneFunc = "Clone";
        #endregion

        #region Properties

        /// <summary>
        /// Values are untyped, so any object can be stored as a driver; no interface is checked at
        /// registration.
        /// </summary>
        static Dictionary<Type, object> selectionTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        static Dictionary<Type, object> treeViewTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        static Dictionary<Type, object> addAndDeleteAllTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        static Dictionary<Type, object> editAndDeleteTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        static Dictionary<Type, object> copyAndPasteTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        static Dictionary<Type, object> cloneTypesToDrivers
        {
            get; set;
        } = new Dictionary<Type, object>();

        #endregion

        #region Methods

        /// <summary>
        /// First registration wins: adding a type that is already present is ignored, so a
        /// registered driver cannot be replaced.
        /// </summary>
        public static void AddSelectionUiDriver(Type _type, object _selectionDriver)
        {
            if (!selectionTypesToDrivers.ContainsKey(_type))
            { selectionTypesToDrivers.Add(_type, _selectionDriver); }
        }

        /// <summary>
        /// A driver registered for the exact type takes precedence over one for its base type.
        /// _type must be non-null. An unregistered type whose BaseType is null, such as object or
        /// an interface, also throws, since Dictionary rejects null keys.
        /// </summary>
        public static object GetSelectionUiDriver(Type _type)
        {
            if (!selectionTypesToDrivers.ContainsKey(_type))
            {
                if (!selectionTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return selectionTypesToDrivers[_type.BaseType];
            }
            else { return selectionTypesToDrivers[_type]; }
        }

        public static void AddTreeViewDriver(Type _type, object _treeViewDriver)
        {
            if (!treeViewTypesToDrivers.ContainsKey(_type))
            { treeViewTypesToDrivers.Add(_type, _treeViewDriver); }
        }

        /// <summary>
        /// Same exact-type-then-direct-base lookup and null-key rules as GetSelectionUiDriver.
        /// </summary>
        public static object GetTreeViewDriver(Type _type)
        {
            if (!treeViewTypesToDrivers.ContainsKey(_type))
            {
                if (!treeViewTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return treeViewTypesToDrivers[_type.BaseType];
            }
            else { return treeViewTypesToDrivers[_type]; }
        }

        public static void AddAddAndDeleteAllDriver(Type _type, object _driver)
        {
            if (!addAndDeleteAllTypesToDrivers.ContainsKey(_type))
            { addAndDeleteAllTypesToDrivers.Add(_type, _driver); }
        }

        /// <summary>
        /// Serves both the add handler and the delete-all handler.
        /// </summary>
        public static object GetAddAndDeleteAllDriver(Type _type)
        {
            if (!addAndDeleteAllTypesToDrivers.ContainsKey(_type))
            {
                if (!addAndDeleteAllTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return addAndDeleteAllTypesToDrivers[_type.BaseType];
            }

            return addAndDeleteAllTypesToDrivers[_type];
        }

        public static void AddEditAndDeleteDriver(Type _type, object _driver)
        {
            if (!editAndDeleteTypesToDrivers.ContainsKey(_type))
            { editAndDeleteTypesToDrivers.Add(_type, _driver); }
        }

        /// <summary>
        /// Serves both the edit handler and the delete handler.
        /// </summary>
        public static object GetEditAndDeleteDriver(Type _type)
        {
            if (!editAndDeleteTypesToDrivers.ContainsKey(_type))
            {
                if (!editAndDeleteTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return editAndDeleteTypesToDrivers[_type.BaseType];
            }

            return editAndDeleteTypesToDrivers[_type];
        }

        public static void AddCopyPasteUiDriver(Type _type, object _copyPasteDriver)
        {
            if (!copyAndPasteTypesToDrivers.ContainsKey(_type))
            { copyAndPasteTypesToDrivers.Add(_type, _copyPasteDriver); }
        }

        /// <summary>
        /// Copy looks up the selected tag's type and paste the tree node tag's type, so both types
        /// need a registration when they differ.
        /// </summary>
        public static object GetCopyAndPasteUiDriver(Type _type)
        {
            if (!copyAndPasteTypesToDrivers.ContainsKey(_type))
            {
                if (!copyAndPasteTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return copyAndPasteTypesToDrivers[_type.BaseType];
            }

            return copyAndPasteTypesToDrivers[_type];
        }

        public static void AddCloneUiDriver(Type _type, object _cloneDriver)
        {
            if (!cloneTypesToDrivers.ContainsKey(_type))
            { cloneTypesToDrivers.Add(_type, _cloneDriver); }
        }

        /// <summary>
        /// A driver found here must expose Clone returning Task&lt;bool&gt;.
        /// </summary>
        public static object GetCloneUiDriver(Type _type)
        {
            if (!cloneTypesToDrivers.ContainsKey(_type))
            {
                if (!cloneTypesToDrivers.ContainsKey(_type.BaseType))
                {
                    return null;
                }
                return cloneTypesToDrivers[_type.BaseType];
            }

            return cloneTypesToDrivers[_type];
        }
        #endregion
    }
}
