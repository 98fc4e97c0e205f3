/*
 * Converts between SuperTipDefinition objects and DevExpress SuperToolTip instances. A tip is
 * built in a fixed order: heading title, indented body, optional separator, then indented footer
 * title, skipping any part that is empty. The getters read the parts back by position within that
 * order. GetDefinitionFromTip combines the getters but leaves ControlId unset.
 */
using DevExpress.Utils;
using System;

namespace UIFramework.SuperTips
{
	public static class SuperTipHelpers
	{
		/// <summary>
		/// Returns true if any of heading, body or footer is non-empty; ShowSeparator and ControlId
		/// do not count as content.
		/// </summary>
		public static bool DefinitionHasContent(SuperTipDefinition definition)
		{
			if (definition == null)
			{
				throw new ArgumentNullException("definition");
			}
			bool hasContent = false;
			if (!string.IsNullOrEmpty(definition.Heading))
			{
				hasContent = true;
			}
			if (!string.IsNullOrEmpty(definition.Body))
			{
				hasContent = true;
			}
			if (!string.IsNullOrEmpty(definition.Footer))
			{
				hasContent = true;
			}
			return hasContent;
		}

		public static string GetBody(SuperToolTip tip)
		{
			if (tip == null)
			{
				throw new ArgumentNullException("tip");
			}
			// Reads position 1, which holds the body only when the tip also has a heading at
			// position 0.
			if (tip.Items.Count > 1)
			{
				ToolTipItem item = tip.Items[1] as ToolTipItem;
				if (item != null)
				{
					return item.Text;
				}
			}
			return string.Empty;
		}

		public static SuperTipDefinition GetDefinitionFromTip(SuperToolTip tip)
		{
			return new SuperTipDefinition()
			{
				Heading = SuperTipHelpers.GetHeading(tip),
				Body = SuperTipHelpers.GetBody(tip),
				Footer = SuperTipHelpers.GetFooter(tip),
				ShowSeparator = SuperTipHelpers.GetSeparator(tip)
			};
		}

		public static string GetFooter(SuperToolTip tip)
		{
			if (tip == null)
			{
				throw new ArgumentNullException("tip");
			}
			// Example: for [heading, body, separator, footer] the item at index 2 is a separator,
			// so the footer comes from index 3. For [heading, body, footer] the footer is read
			// from index 2.
			if (tip.Items.Count > 2)
			{
				if (tip.Items[2] as ToolTipSeparatorItem != null)
				{
					if (tip.Items.Count > 3)
					{
						ToolTipTitleItem item = tip.Items[3] as ToolTipTitleItem;
						if (item != null)
						{
							return item.Text;
						}
					}
				}
				else
				{
					ToolTipTitleItem toolTipTitleItem = tip.Items[2] as ToolTipTitleItem;
					if (toolTipTitleItem != null)
					{
						return toolTipTitleItem.Text;
					}
				}
			}
			return string.Empty;
		}

		public static string GetHeading(SuperToolTip tip)
		{
			if (tip == null)
			{
				throw new ArgumentNullException("tip");
			}
			if (tip.Items.Count > 0)
			{
				ToolTipTitleItem item = tip.Items[0] as ToolTipTitleItem;
				if (item != null)
				{
					return item.Text;
				}
			}
			return string.Empty;
		}

		public static bool GetSeparator(SuperToolTip tip)
		{
			if (tip == null)
			{
				throw new ArgumentNullException("tip");
			}
			// Returns true only for exactly four items with a separator third. That is the layout
			// GetTipFromDefinition builds when heading, body and footer are all set and
			// ShowSeparator is true.
			if (tip.Items.Count != 4 || tip.Items[2] as ToolTipSeparatorItem == null)
			{
				return false;
			}
			return true;
		}

		public static SuperToolTip GetTipFromDefinition(SuperTipDefinition definition)
		{
			ToolTipTitleItem headingItem = null;
			ToolTipItem bodyItem = null;
			ToolTipTitleItem footerItem = null;
			if (definition == null)
			{
				throw new ArgumentNullException("definition");
			}
			SuperToolTip superToolTip = new SuperToolTip();
			try
			{
				if (!string.IsNullOrEmpty(definition.Heading))
				{
					headingItem = new ToolTipTitleItem()
					{
						Text = definition.Heading
					};
					superToolTip.Items.Add(headingItem);
					// Clearing the local right after Add means the catch block disposes only an
					// item that the tip does not yet hold.
					headingItem = null;
				}
				if (!string.IsNullOrEmpty(definition.Body))
				{
					bodyItem = new ToolTipItem()
					{
						LeftIndent = 6,
						Text = definition.Body
					};
					superToolTip.Items.Add(bodyItem);
					bodyItem = null;
				}
				if (!string.IsNullOrEmpty(definition.Footer))
				{
					// The separator is added only together with a footer, so ShowSeparator has no
					// effect when the footer is empty.
					if (definition.ShowSeparator)
					{
						ToolTipSeparatorItem toolTipSeparatorItem = new ToolTipSeparatorItem();
						superToolTip.Items.Add(toolTipSeparatorItem);
					}
					footerItem = new ToolTipTitleItem()
					{
						LeftIndent = 6,
						Text = definition.Footer
					};
					superToolTip.Items.Add(footerItem);
					footerItem = null;
				}
			}
			catch
			{
				// On any failure the partly built tip is disposed and the exception is rethrown,
				// so the caller never receives a half-built tip.
				if (headingItem != null)
				{
					headingItem.Dispose();
				}
				if (bodyItem != null)
				{
					bodyItem.Dispose();
				}
				if (footerItem != null)
				{
					footerItem.Dispose();
				}
				superToolTip.Dispose();
				throw;
			}
			return superToolTip;
		}
	}
}
