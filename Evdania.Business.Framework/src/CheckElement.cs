/*
 * Base for validation checks. It holds the metadata that every result carries, and each subclass
 * implements Validate to judge one value.
 */
using Basestructures = Evdania.Basestructures;

namespace Evdania.Business.Framework
{
	public abstract class CheckElement
	{
		/// <summary>
		/// Defaults to Message severity unless Typ is set.
		/// </summary>
		protected Basestructures.Enums.ValidationType typ = Basestructures.Enums.ValidationType.Message;

		public Basestructures.Enums.ValidationType Typ { get => typ; set => typ = value; }
		public int HashCodePart { get; set; }
		public string PropertyName { get; set; } = null;

		public string Category { get; set; } = null;

		public string ErrorNumber { get; set; } = null;

		public int CommentID { get; set; }

		/// <summary>
		/// Copies this check's metadata into a new result and links the result back to this check
		/// through Check. The caller sets Message.
		/// </summary>
		public ValidateResult CreateResult()
		{
			return new ValidateResult
			{
				Check = this,
				Typ = this.typ,
				ErrorNumber = this.ErrorNumber,
				CommentID = this.CommentID,
				Category = this.Category
			};
		}

		public abstract ValidateResult Validate<T>(IValidateObject entity, T wert);
	}
}
