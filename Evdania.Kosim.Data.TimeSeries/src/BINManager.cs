/*
 * Reads a binary .klzb time-series file into the shared manager's dataset: a header of five 32-bit
 * ints, the Zeitraum block, five skipped ints, then the Stoffgroessen block. The pos constants
 * give byte offsets in that layout, and the two block-end setters overwrite their int in place.
 */
using System.IO;
using System.Text;
using Evdania.IO;

namespace Evdania.Kosim.Data.TimeSeries
{
	internal class BINManager : FormatManager
	{
		static BINWriter binwr;

		internal BINManager (ref TimeSeriesManager manager)
		{
			extension = "klzb";

			this.manager = manager;
			// Extension needs manager set first, because it derives fiFile from manager.Filename.
			Extension ();
		}

		internal void Read ()
		{
			Encoding enc = Encoding.GetEncoding (1252);
			BinaryReader bin = new BinaryReader (new FileStream(fiFile.FullName, FileMode.Open), enc);

			ReadHeader (ref bin);
			ReadZeitraum (ref bin);

			// These five ints are read only to move the stream forward to the Stoffgroessen block.
			for (int i=0; i<5; i++)
				bin.ReadInt32 ();
			ReadStoffgroessen (ref bin);
			bin.Close ();
		}

		internal void ReadHeader (ref BinaryReader bin)
		{
			typProgramm = bin.ReadInt32 ();
			versionMajor = bin.ReadInt32 ();
			versionMinor = bin.ReadInt32 ();
			versionRevision = bin.ReadInt32 ();
			versionBuild = bin.ReadInt32 ();
		}

		internal void ReadZeitraum (ref BinaryReader bin)
		{
			Data.TimeSeries.Zeitraum.Read (ref manager, ref bin);
		}

		internal void ReadStoffgroessen (ref BinaryReader bin)
		{
			Data.TimeSeries.Stoffgroessen.Read (ref manager, ref bin);
		}

		/// <summary>
		/// Each header field is a 4-byte int, so the offsets step by 4, and the block-end fields
		/// follow the header at 20 and 24.
		/// </summary>
		const int posTypProgramm	= 0;
		const int posVersionMajor	= 4;
		const int posVersionMinor	= 8;
		const int posVersionRevision = 12;
		const int posVersionBuild	= 16;
		const int posBlockSystemEnde = 20;
		const int posBlockSystemScreenEnde = 24;

		int typProgramm;
		int versionMajor;
		int versionMinor;
		int versionRevision;
		int versionBuild;
		int blockSystemEnde;
		public int BlockSystemEnde
		{
			set 
			{
				this.blockSystemEnde = value;
				binwr.BaseStream.Seek (posBlockSystemEnde, SeekOrigin.Begin);
				binwr.Write (blockSystemEnde);
			}
			get {return this.blockSystemEnde;}
		}

		int blockSystemScreenEnde;
		public int BlockSystemScreenEnde
		{
			set 
			{
				this.blockSystemScreenEnde = value;
				binwr.BaseStream.Seek (posBlockSystemScreenEnde, SeekOrigin.Begin);
				binwr.Write (blockSystemScreenEnde);
			}
			get {return this.blockSystemScreenEnde;}
		}
	}
}
