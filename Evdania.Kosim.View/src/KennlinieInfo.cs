/*
 * Exposes a KennlinieDescription for property-grid editing and copies the user-defined flag, base
 * element ID and kind into it whenever each is set. Only the flag raises a change notification.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace Evdania.Kosim.View
{
	[TypeConverter(typeof(KennlinieInfoConverter))]
	public class KennlinieInfo : BaseInfo
	{
		private bool kennlinieBenutzerdefiniert;
		private KennlinieDescription kld = new KennlinieDescription();
		private int idBasiselement;
		private Data.Inventory.KennlinienartKind art;

		public KennlinieInfo()
		{
		}
		public KennlinieInfo(Data.Inventory.KennlinienartKind ka)
		{
			// Uses the Art setter rather than the field, so the description receives the kind as
			// well.
			Art = ka;
		}

		[TypeConverter(typeof(BooleanConverter))]
		public bool KennlinieBenutzerdefiniert
		{
			get
			{
				return kennlinieBenutzerdefiniert;
			}

			set
			{
				kennlinieBenutzerdefiniert = value;
				kld.Benutzerdefiniert = value;
				NotifyPropertyChanged("KennlinieBenutzerdefiniert");
			}
		}

		[Editor(typeof(KennlinieEditor), typeof(UITypeEditor))]
		public KennlinieDescription Daten
		{
			get
			{
				return kld;
			}

			set
			{
				// The wrapper's stored flag, ID and kind are not copied into the new description,
				// so the two can differ until those properties are set again.
				kld = value;
			}
		}

		[Browsable(false)]
		public int IDBasiselement
		{
			get
			{
				return idBasiselement;
			}

			set
			{
				idBasiselement = value;
				kld.IDBasiselement = value;
			}
		}

		[Browsable(false)]
		public Data.Inventory.KennlinienartKind Art
		{
			get
			{
				return art;
			}

			set
			{
				art = value;
				kld.Art = value;
			}
		}
	}
}
