namespace TX_Text_Control_Words
{
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using DiffPlex;
	using DiffPlex.Chunkers;
	using DiffPlex.Model;

	/// <summary>
	/// Line-by-line comparison of two texts, done by DiffPlex.
	/// </summary>
	public class Diff
	{
		/// <summary>
		/// One run of lines that differ: deletedA lines from StartA in a, replaced by insertedB
		/// lines from StartB in b.
		/// </summary>
		public struct Item
		{
			public int StartA;
			public int StartB;
			public int deletedA;
			public int insertedB;
		}

		/// <summary>
		/// The runs of lines that differ; empty when the texts match. trimSpace ignores blanks
		/// around each line, ignoreSpace treats every run of blanks as one space.
		/// </summary>
		public static Item[] DiffText(string TextA, string TextB, bool trimSpace, bool ignoreSpace, bool ignoreCase)
		{
			if (ignoreSpace)
			{
				TextA = Regex.Replace(TextA, @"[^\S\r\n]+", " ");
				TextB = Regex.Replace(TextB, @"[^\S\r\n]+", " ");
			}
			DiffResult result = Differ.Instance.CreateDiffs(TextA, TextB, trimSpace, ignoreCase, LineChunker.Instance);
			List<Item> items = new List<Item>();
			foreach (DiffBlock block in result.DiffBlocks)
			{
				Item item;
				item.StartA = block.DeleteStartA;
				item.StartB = block.InsertStartB;
				item.deletedA = block.DeleteCountA;
				item.insertedB = block.InsertCountB;
				items.Add(item);
			}
			return items.ToArray();
		}
	}
}
