using System;
using System.Drawing;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Kommentare der Netzansicht: als GoComment im Diagramm, gespeichert in der Tabelle Comment des Inventars
	/// (Text und Lage).
	/// </summary>
	public class CommentStandard
	{
		public GoComment goComment;

		/// <summary>Ein neuer, leerer Kommentar im Stil der Ansicht.</summary>
		public static GoComment Create(ref KosimDoc doc)
		{
			GoComment comment = new GoComment();
			comment.Label.Text = MainForm.Rm.GetString("Kommentar") ?? "Kommentar";
			return comment;
		}

		/// <summary>Leert die Tabelle Comment vor dem Speichern.</summary>
		public static void Clear(ref KosimDoc doc)
		{
			KosimProject.inventoryManager.dsKosimInventory.Comment.Clear();
		}

		/// <summary>Speichert einen Kommentar des Diagramms im Inventar.</summary>
		public static void SetData(ref KosimDoc doc, GoComment comment)
		{
			KosimInventory.CommentDataTable table = KosimProject.inventoryManager.dsKosimInventory.Comment;
			KosimInventory.CommentRow row = table.NewCommentRow();
			row.id = table.Count + 1;
			row.Comment = comment.Label.Text;
			row.LocX = comment.Position.X;
			row.LocY = comment.Position.Y;
			table.AddCommentRow(row);
		}

		/// <summary>Der Kommentar einer Zeile des Inventars.</summary>
		public static CommentStandard GetData(ref KosimDoc doc, KosimInventory.CommentRow row)
		{
			CommentStandard data = new CommentStandard();
			data.goComment = Create(ref doc);
			data.goComment.Label.Text = row.IsCommentNull() ? "" : row.Comment;
			data.goComment.Position = new PointF((float)row.LocX, (float)row.LocY);
			return data;
		}
	}
}
