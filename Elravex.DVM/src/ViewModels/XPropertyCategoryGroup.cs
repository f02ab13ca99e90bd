using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.ViewModels
{
    /// <summary>
    /// The rows of one category of the property panel. Disposing the group disposes every row
    /// Categorize built for it, the merged rows of the other selected objects included.
    /// </summary>
    public class XPropertyCategoryGroup : IDisposable
    {
        List<XProperty> m_owned = new List<XProperty>();

        public string Category { get; private set; }

        /// <summary>
        /// Heading of the group: the Group text of its first row, or the translated category.
        /// </summary>
        public string Label { get; private set; }

        public List<XProperty> Properties { get; private set; }

        /// <summary>
        /// Builds the groups for the selected objects (nodes). With several objects only the rows
        /// all of them have (same type, category, label and source property) are kept, the
        /// first object's row taking the others' as children. Groups keep the order in which
        /// their category first appears.
        /// </summary>
        public static List<XPropertyCategoryGroup> Categorize(List<object> sources)
        {
            var all = new List<XProperty>();
            List<XProperty> rows = null;
            foreach (var node in sources.OfType<Node>())
            {
                var props = node.GetXProperties() ?? new List<XProperty>();
                all.AddRange(props);
                if (rows == null)
                {
                    rows = props.ToList();
                    continue;
                }
                var kept = new List<XProperty>();
                foreach (var row in rows)
                {
                    var same = props.FirstOrDefault(o_ => o_.GetType() == row.GetType()
                        && o_.Category == row.Category && o_.Label == row.Label && o_.SourceProperty == row.SourceProperty);
                    if (same == null) continue;
                    props.Remove(same);
                    row.AddChild(same);
                    kept.Add(row);
                }
                rows = kept;
            }

            var groups = new List<XPropertyCategoryGroup>();
            if (rows == null) return groups;
            foreach (var category in rows.GroupBy(o_ => o_.Category))
            {
                var first = category.First();
                groups.Add(new XPropertyCategoryGroup
                {
                    Category = category.Key,
                    Label = first.Group ?? (category.Key == null ? null : StringService.TR(category.Key)),
                    Properties = category.ToList(),
                });
            }
            // Every built row is owned by the group of its category, rows of a category no
            // group kept by the first group, so all of them get disposed.
            foreach (var row in all)
            {
                var owner = groups.FirstOrDefault(o_ => o_.Category == row.Category) ?? groups.FirstOrDefault();
                if (owner != null) owner.m_owned.Add(row);
                else row.Dispose();
            }
            return groups;
        }

        public void Dispose()
        {
            foreach (var row in m_owned) row.Dispose();
            m_owned.Clear();
        }
    }
}
