using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Framework.DragDrop
{
    /// <summary>What dropping (or pasting) the object on the target would do.</summary>
    public delegate DragDropEffects DropEffectDelegate(object dragObject, IDragParam param);

    /// <summary>Drops (or pastes) the object on the target.</summary>
    public delegate void DropActionDelegate(object dragObject, IDragParam param);

    /// <summary>A drop on the row of an entity.</summary>
    public class EntityDragParam : IDragParam
    {
        public EntityDragParam(PELDEBEX.ServerCluster.Object.Entity destEntity)
        {
            DestEntity = destEntity;
        }

        public PELDEBEX.ServerCluster.Object.Entity DestEntity { get; }
    }

    /// <summary>A paste into an entity.</summary>
    public class PasteParam : EntityDragParam
    {
        public PasteParam(PELDEBEX.ServerCluster.Object.Entity destEntity) : base(destEntity)
        {
        }
    }
}

namespace PELDEBEX.Client.DragDrop
{
    /// <summary>
    /// The drops each control accepts: a control registers the types of dragged objects it takes (optionally only
    /// for one drag action), with a display name and the delegates that tell the effect and do the drop; drags and
    /// the clipboard are then matched against those registrations.
    /// </summary>
    public static class Facade
    {
        private sealed class Registration
        {
            public Type Type;
            public DragDropAction? Action;
            public int Priority;
            public string Name;
            public string NamePlural;
            public DropEffectDelegate Effect;
            public DropActionDelegate Drop;
        }

        private static readonly Dictionary<Control, List<Registration>> registrations = new Dictionary<Control, List<Registration>>();

        public static void AddSupportedDrop(Control control, Type type, int priority, string name, string namePlural, DropEffectDelegate effect, DropActionDelegate drop) =>
            Add(control, new Registration { Type = type, Priority = priority, Name = name, NamePlural = namePlural, Effect = effect, Drop = drop });

        public static void AddSupportedDrop(Control control, Type type, DragDropAction action, int priority, string name, string namePlural, DropEffectDelegate effect, DropActionDelegate drop) =>
            Add(control, new Registration { Type = type, Action = action, Priority = priority, Name = name, NamePlural = namePlural, Effect = effect, Drop = drop });

        private static void Add(Control control, Registration registration)
        {
            if (!registrations.TryGetValue(control, out var list))
            {
                registrations[control] = list = new List<Registration>();
                control.Disposed += (s, e) => registrations.Remove(control);
            }
            list.Add(registration);
        }

        /// <summary>The registration of the control that takes an object of the data, and that object.</summary>
        private static (Registration, object) Find(Control control, IDataObject data)
        {
            if (data == null || !registrations.TryGetValue(control, out var list))
            {
                return (null, null);
            }
            foreach (var registration in list.OrderByDescending(r => r.Action.HasValue).ThenByDescending(r => r.Priority))
            {
                if (!data.GetDataPresent(registration.Type))
                {
                    continue;
                }
                var dragObject = data.GetData(registration.Type);
                if (registration.Action == null || ((dragObject as IDragItem)?.DragDropAction & registration.Action ?? 0) != 0)
                {
                    return (registration, dragObject);
                }
            }
            return (null, null);
        }

        public static DragDropEffects GetDropEffect(Control control, DragEventArgs e, IDragParam param)
        {
            var (registration, dragObject) = Find(control, e.Data);
            return registration?.Effect(dragObject, param) ?? DragDropEffects.None;
        }

        public static void DoDropAction(Control control, DragEventArgs e, IDragParam param)
        {
            var (registration, dragObject) = Find(control, e.Data);
            if (registration != null && registration.Effect(dragObject, param) != DragDropEffects.None)
            {
                registration.Drop(dragObject, param);
            }
        }

        /// <summary>The clipboard's object that the control takes (at the target, when one is given), else null.</summary>
        public static object GetClipBoardObject(Control control, IDragParam param)
        {
            var (registration, dragObject) = Find(control, System.Windows.Forms.Clipboard.GetDataObject());
            return registration != null && registration.Effect(dragObject, param) != DragDropEffects.None ? dragObject : null;
        }

        /// <summary>The caption of the paste command for the clipboard's object ("Paste 2 notes"), or null when the control takes none.</summary>
        public static string GetPasteText(Control control, IDragParam param)
        {
            var (registration, dragObject) = Find(control, System.Windows.Forms.Clipboard.GetDataObject());
            if (registration == null || registration.Effect(dragObject, param) == DragDropEffects.None)
            {
                return null;
            }
            int count = (dragObject as IDragItem)?.ItemIds.Count ?? 1;
            return $"{LanguageService.GetString("MsgPaste")} {count} {(count == 1 ? registration.Name : registration.NamePlural)}";
        }
    }
}

namespace PELDEBEX.Library.WindowsAPI
{
    /// <summary>The system clipboard as the lists use it for copy, cut and paste.</summary>
    public static class Clipboard
    {
        /// <summary>Puts the data object on the clipboard, with the files (if any) as a file drop beside it.</summary>
        public static void SetFileDrop(DataObject dataObject, string[] files)
        {
            if (files != null && files.Length > 0)
            {
                var list = new StringCollection();
                list.AddRange(files);
                dataObject.SetFileDropList(list);
            }
            System.Windows.Forms.Clipboard.SetDataObject(dataObject, false);
        }

        public static void Clear() => System.Windows.Forms.Clipboard.Clear();
    }
}
