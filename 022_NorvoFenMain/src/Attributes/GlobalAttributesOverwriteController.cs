/*
 * Builds a table showing, for each page-level attribute name, the pages on which it is set.
 * Calculate walks the project's page attributes and groups consecutive entries with the same name
 * into one row. The row's first cell describes the attribute and its further cells describe pages.
 * Each row is then sorted and copied into a DataTable as wide as the longest row, with Cell as the
 * value stored in every column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Attributes
{
	// This class handles "attribute overwrite page" functionality,
	// i. e. it lists in which pages an attribute gets overwritten.

	internal sealed class GlobalAttributesOverwriteController
	{
		public GlobalAttributesOverwriteController(WebProject project)
		{
			_project = project;
		}

		public DataTable Calculate(Cancelable? cancelable = null)
		{
			List<List<Cell>> cells = new List<List<Cell>>();

			List<Cell>? fixedRowsLine = null;

			var allPageAttributes = _project.AttributeManager.GetAllPageAttributes();

			string uniqueTestString = string.Empty;

			foreach (var attribute in allPageAttributes)
			{
				// A new row starts whenever the name differs from the previous item, so a name
				// forms a single row only if its entries arrive next to each other.
				if (attribute.Name != uniqueTestString)
				{
					if (fixedRowsLine != null)
					{
						cells.Add(fixedRowsLine);
					}

					fixedRowsLine = new List<Cell>()
					{
						new Cell()
						{
							IsAttribute = true,
							Name = attribute.UINameIntelligent,
							IDOrObjectID = attribute.Name
						}
					};

					uniqueTestString = attribute.Name;
				}

				var webPage = attribute.Page;

				// Attributes without a page add no cell, so a row may hold only its attribute
				// cell.
				if (webPage != null && fixedRowsLine != null)
				{
					fixedRowsLine.Add(new Cell()
					{
						IDOrObjectID = webPage.ID.ToString(CultureInfo.InvariantCulture),
						IsAttribute = false,
						Name = webPage.Name,
						ToolTip = webPage.TreePath
					});
				}
			}

			if (fixedRowsLine != null)
			{
				cells.Add(fixedRowsLine);
			}

			DataTable ret = new DataTable("Attributes");

			// zusätzliche Spalten, jeweils für eine Seite
			int count = cells.Select(l => l?.Count ?? 0).DefaultIfEmpty().Max();

			ret.Columns.Add(new DataColumn("Attribut", typeof(Cell)));

			for (int i = 1; i < count; i++)
			{
				ret.Columns.Add(new DataColumn("Seite " + i, typeof(Cell)));
			}

			foreach (List<Cell> c in cells)
			{
				// Attribut fixed, no pages on remaining rows in "line"!

				c.Sort((x, y) =>
					x.IsAttribute ? -1 : (y.IsAttribute ? 1 : x.Name!.CompareNoCase(y.Name)));

				DataRow dr = ret.NewRow();
				ret.Rows.Add(dr);

				for (int i = 0; i < count; i++)
				{
					// Rows shorter than count are padded with null.
					dr[i] = i < c.Count ? c[i] : null;
				}
			}

			return ret;
		}

		#region Cell

		public sealed class Cell : IComparable, IComparable<Cell>
		{
			public bool IsAttribute { get; set; }
			public string? Name { get; set; }
			public string? IDOrObjectID { get; set; }
			public string? ToolTip { get; set; }

			public override string? ToString()
			{
				return Name;
			}

			int IComparable<Cell>.CompareTo(Cell? other)
			{
				if (IsAttribute)
				{
					return -1;
				}
				else
				{
					if (other!.IsAttribute)
					{
						return 1;
					}
					else
					{
						return Name!.CompareNoCase(other.Name);
					}
				}
			}

			int IComparable.CompareTo(object? obj)
			{
				if (obj is not Cell cell)
				{
					return 1;
				}

				return ((IComparable<Cell>)this).CompareTo(cell);
			}
		}

		#endregion

		#region fields

		private WebProject _project;

		#endregion
	}
}
