// Stand-in for the add-in host's ribbon: it lays out the tab, groups and items the extension's
// ribbon handler describes, keeps what it last read of each control (label, visible, enabled,
// large) and reads a control again only at start or when the extension invalidates it. Like a
// real ribbon it reads a group only while its tab is visible, and a group's items only while the
// group is visible.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Oracle.SmartView.Interop.SVRC;

namespace AddinHost
{
    public enum RibbonControlKind
    {
        Tab,
        Group,
        Button,
        Label,
        Separator
    }

    public class RibbonControlState
    {
        public string Id;
        public RibbonControlKind Kind;
        /// <summary>
        /// The group of an item, the tab of a group, null for a tab.
        /// </summary>
        public string ParentId;
        public bool Read;
        public string Label;
        public bool Visible;
        public bool Enabled;
        public bool Large;
        public bool HasImage;
        public int ReadCount;
        /// <summary>
        /// The callbacks that threw at the last read, with their messages.
        /// </summary>
        public List<string> Errors = new List<string>();

        public string Describe()
        {
            string kind = Kind.ToString().ToLowerInvariant();
            if (!Read)
            {
                return kind + " " + Id + " (not read)";
            }
            string text = kind + " " + Id + " \"" + Label + "\" " + (Visible ? "visible" : "hidden");
            if (Kind != RibbonControlKind.Tab && Kind != RibbonControlKind.Group && Kind != RibbonControlKind.Separator)
            {
                text += " " + (Enabled ? "enabled" : "disabled") + " " + (Large ? "large" : "small");
            }
            if (Errors.Count > 0)
            {
                text += " [errors: " + string.Join("; ", Errors) + "]";
            }
            return text;
        }
    }

    public class HostRibbon
    {
        private readonly ISVRibbonHandler m_Handler;
        private readonly Action<string> m_Write;
        private readonly List<RibbonControlState> m_Controls = new List<RibbonControlState>();
        private readonly Dictionary<string, RibbonControlState> m_ById = new Dictionary<string, RibbonControlState>();
        private readonly HashSet<string> m_Unknown = new HashSet<string>();

        public HostRibbon(ISVRibbonHandler handler, Action<string> write)
        {
            m_Handler = handler;
            m_Write = write;
        }

        public ISVRibbonHandler Handler
        {
            get { return m_Handler; }
        }

        /// <summary>
        /// Tabs, then each group followed by its items, in the order the descriptor gave.
        /// </summary>
        public IList<RibbonControlState> Controls
        {
            get { return m_Controls.AsReadOnly(); }
        }

        /// <summary>
        /// Ids the extension invalidated that the descriptor never named.
        /// </summary>
        public ICollection<string> UnknownInvalidated
        {
            get { return m_Unknown; }
        }

        public RibbonControlState Get(string id)
        {
            RibbonControlState state;
            return id != null && m_ById.TryGetValue(id, out state) ? state : null;
        }

        /// <summary>
        /// Reads the descriptor and lays the controls out (nothing is read yet).
        /// </summary>
        public void Load()
        {
            RibbonGroup[] groups;
            RibbonItem[] items;
            m_Handler.GetRibbonDescriptor(out groups, out items);
            groups = groups ?? new RibbonGroup[0];
            items = items ?? new RibbonItem[0];
            foreach (string tab in groups.Select(g => g.tabID).Distinct())
            {
                Add(new RibbonControlState { Id = tab, Kind = RibbonControlKind.Tab });
            }
            foreach (RibbonGroup group in groups)
            {
                Add(new RibbonControlState { Id = group.groupID, Kind = RibbonControlKind.Group, ParentId = group.tabID });
                foreach (RibbonItem item in items.Where(i => i.groupID == group.groupID))
                {
                    Add(new RibbonControlState { Id = item.ID, Kind = KindOf(item.type), ParentId = group.groupID });
                }
            }
            foreach (RibbonItem item in items.Where(i => !groups.Any(g => g.groupID == i.groupID)))
            {
                m_Write("[ribbon] item " + item.ID + " names a group that is not in the descriptor: " + item.groupID);
                Add(new RibbonControlState { Id = item.ID, Kind = KindOf(item.type), ParentId = item.groupID });
            }
        }

        /// <summary>
        /// Reads the given controls (tabs first, then groups, then items). Returns the ids it could
        /// not read because their tab or group is hidden; the host keeps them stale.
        /// </summary>
        public IList<string> ReadControls(IEnumerable<string> ids, out int readCount)
        {
            HashSet<string> pending = new HashSet<string>();
            foreach (string id in ids)
            {
                if (m_ById.ContainsKey(id))
                {
                    pending.Add(id);
                }
                else
                {
                    m_Unknown.Add(id);
                }
            }
            readCount = 0;
            foreach (RibbonControlKind level in new[] { RibbonControlKind.Tab, RibbonControlKind.Group, RibbonControlKind.Button })
            {
                foreach (RibbonControlState control in m_Controls)
                {
                    if (!pending.Contains(control.Id) || LevelOf(control.Kind) != level)
                    {
                        continue;
                    }
                    if (!ParentShown(control))
                    {
                        continue;
                    }
                    ReadControl(control);
                    pending.Remove(control.Id);
                    readCount++;
                }
            }
            return pending.ToList();
        }

        /// <summary>
        /// Every control's id: what the host reads at start.
        /// </summary>
        public IList<string> AllIds
        {
            get { return m_Controls.Select(c => c.Id).ToList(); }
        }

        /// <summary>
        /// Whether the control's tab and group were last read as visible.
        /// </summary>
        public bool ParentShown(RibbonControlState control)
        {
            string parentId = control.ParentId;
            while (parentId != null)
            {
                RibbonControlState parent = Get(parentId);
                if (parent == null)
                {
                    return true;
                }
                if (!parent.Read || !parent.Visible)
                {
                    return false;
                }
                parentId = parent.ParentId;
            }
            return true;
        }

        /// <summary>
        /// Whether a click on the control would reach the extension: shown in a shown group and
        /// tab, and enabled, as last read.
        /// </summary>
        public string WhyNotClickable(RibbonControlState control)
        {
            if (!control.Read)
            {
                return control.Id + " has not been read (its group is hidden)";
            }
            if (!ParentShown(control))
            {
                return control.Id + " is in a hidden group or tab";
            }
            if (!control.Visible)
            {
                return control.Id + " is hidden";
            }
            if (!control.Enabled)
            {
                return control.Id + " is disabled";
            }
            if (control.Kind != RibbonControlKind.Button)
            {
                return control.Id + " is not a button";
            }
            return null;
        }

        public void Print(TextWriter writer)
        {
            foreach (string line in Describe())
            {
                writer.WriteLine(line);
            }
        }

        public IList<string> Describe()
        {
            List<string> lines = new List<string>();
            foreach (RibbonControlState control in m_Controls)
            {
                int depth = control.Kind == RibbonControlKind.Tab ? 0 : control.Kind == RibbonControlKind.Group ? 1 : 2;
                lines.Add(new string(' ', depth * 2) + control.Describe());
            }
            return lines;
        }

        private void ReadControl(RibbonControlState control)
        {
            control.Errors.Clear();
            control.Label = Call("GetLabel", control, () => m_Handler.GetLabel(control.Id), control.Label);
            control.Visible = Call("IsVisible", control, () => m_Handler.IsVisible(control.Id), false);
            control.Enabled = Call("IsEnabled", control, () => m_Handler.IsEnabled(control.Id), false);
            control.Large = Call("IsLarge", control, () => m_Handler.IsLarge(control.Id), control.Large);
            if (control.Kind == RibbonControlKind.Button)
            {
                control.HasImage = Call("GetImage", control, () => m_Handler.GetImage(control.Id) != null, false);
            }
            control.Read = true;
            control.ReadCount++;
        }

        private T Call<T>(string callback, RibbonControlState control, Func<T> call, T fallback)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                string message = callback + " threw " + e.GetType().Name + ": " + e.Message;
                control.Errors.Add(message);
                m_Write("[ribbon] " + control.Id + ": " + message + Host.FirstFrames(e, 3));
                return fallback;
            }
        }

        private void Add(RibbonControlState control)
        {
            if (m_ById.ContainsKey(control.Id))
            {
                m_Write("[ribbon] the descriptor names " + control.Id + " twice");
                return;
            }
            m_ById[control.Id] = control;
            m_Controls.Add(control);
        }

        private static RibbonControlKind KindOf(RIBBON_ITEM_TYPE type)
        {
            switch (type)
            {
                case RIBBON_ITEM_TYPE.RIBBON_LABEL:
                    return RibbonControlKind.Label;
                case RIBBON_ITEM_TYPE.RIBBON_SEPARATOR:
                    return RibbonControlKind.Separator;
                default:
                    return RibbonControlKind.Button;
            }
        }

        private static RibbonControlKind LevelOf(RibbonControlKind kind)
        {
            return kind == RibbonControlKind.Tab || kind == RibbonControlKind.Group ? kind : RibbonControlKind.Button;
        }
    }
}
