/*
 * Tests how a DynamicTypeDescriptor subclass reports its properties to TypeDescriptor as its
 * PropertyCommands and CategoryCommands set them: hidden, read-only, texts taken from a resource,
 * and left out of XML serialization. BeckenInfo registers its commands in the constructor and
 * applies them through Toggle whenever Nachweis changes, so each query reflects the object's
 * current state. Shown filters by BrowsableAttribute.Yes the way a property grid does.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Evdania.Kosim.Misc.CustomControls.ApplicationBlocks;
using Evdania.Kosim.Misc.CustomControls.HelperClasses;
using Xunit;

namespace Evdania.Tests.CustomControls
{
	/// <summary>
	/// Shaped like the view's BaseInfo objects: commands registered in Init, set in Toggle from the object's state.
	/// </summary>
	[Serializable]
	public class BeckenInfo : DynamicTypeDescriptor
	{
		private bool nachweis;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; it gives nachweis false, so
		/// Volumen is visible and Qr editable.
		/// </summary>
		public BeckenInfo() : this(false) { }

		public BeckenInfo(bool nachweis)
		{
			this.nachweis = nachweis;
			// The commands must exist before Toggle runs, since Toggle looks them up by name; the
			// tests expect the lower-case "qr" to govern the property Qr.
			PropertyCommands.AddRange(new PropertyCommand[] {
				new PropertyCommand("Bezeichnung", true, false),
				new PropertyCommand("Volumen", true, false),
				new PropertyCommand("qr", true, false),
				new PropertyCommand("ID", true, false) });
			Toggle();
		}

		[Browsable(false)]
		public bool Nachweis
		{
			get { return nachweis; }
			// Toggle runs on every set, so the next TypeDescriptor query already sees the new
			// visibility and read-only state.
			set { nachweis = value; Toggle(); }
		}

		/// <summary>
		/// With nachweis true, Volumen is hidden and Qr locked; with false, both are shown and
		/// editable again.
		/// </summary>
		public void Toggle()
		{
			PropertyCommands["Volumen"].Visible = !nachweis;
			PropertyCommands["qr"].ReadOnly = nachweis;
		}

		public string Bezeichnung { get; set; }
		public double Volumen { get; set; }
		public double Qr { get; set; }
		[Browsable(false)]
		public int ID { get; set; }
	}

	/// <summary>Has the resource Evdania.Tests.CustomControls.BaseInfoResX.LocalisedInfo (BaseInfoResX/LocalisedInfo.resx).</summary>
	[Serializable]
	public class LocalisedInfo : DynamicTypeDescriptor
	{
		public string Bezeichnung { get; set; }
		public double Volumen { get; set; }
		public double Qr { get; set; }
	}

	public class DynamicTypeDescriptorTests
	{
		/// <summary>
		/// Names are sorted so the asserts can compare against alphabetically ordered arrays.
		/// </summary>
		private static string[] Shown(object info)
		{
			// What the property grid lists: the properties that are browsable.
			return TypeDescriptor.GetProperties(info, new Attribute[] { BrowsableAttribute.Yes })
				.Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void CommandsHideAndLockPropertiesAsThePropertyGridSeesThem()
		{
			var info = new BeckenInfo(nachweis: true);

			PropertyDescriptorCollection all = TypeDescriptor.GetProperties(info);
			Assert.False(all["Volumen"].IsBrowsable);
			Assert.True(all["Qr"].IsReadOnly);                  // command "qr" governs Qr
			Assert.True(all["Bezeichnung"].IsBrowsable);
			Assert.False(all["Bezeichnung"].IsReadOnly);
			Assert.False(all["ID"].IsBrowsable);                // [Browsable(false)] stays hidden whatever the command says
			Assert.Equal(new[] { "Bezeichnung", "Qr" }, Shown(info));

			// Writing through the descriptor must reach the real property.
			all["Bezeichnung"].SetValue(info, "RÜB 1");
			Assert.Equal("RÜB 1", info.Bezeichnung);
		}

		[Fact]
		public void CommandChangedLaterShowsAtTheNextQuery()
		{
			var info = new BeckenInfo(nachweis: false);
			Assert.Equal(new[] { "Bezeichnung", "Qr", "Volumen" }, Shown(info));
			Assert.False(TypeDescriptor.GetProperties(info)["Qr"].IsReadOnly);

			info.Nachweis = true;
			Assert.Equal(new[] { "Bezeichnung", "Qr" }, Shown(info));
			Assert.True(TypeDescriptor.GetProperties(info)["Qr"].IsReadOnly);

			// A name registered again (some Info classes do) replaces its command.
			info.PropertyCommands.Add(new PropertyCommand("Volumen", true, true));
			// Still four commands: the second "Volumen" replaced the first rather than adding a
			// fifth.
			Assert.Equal(4, info.PropertyCommands.Count);
			Assert.True(TypeDescriptor.GetProperties(info)["Volumen"].IsBrowsable);
			Assert.True(TypeDescriptor.GetProperties(info)["Volumen"].IsReadOnly);
		}

		[Fact]
		public void TextsComeFromTheBaseInfoResXResourceAndCategoryCommandsHideTheirCategory()
		{
			var info = new LocalisedInfo();
			PropertyDescriptorCollection all = TypeDescriptor.GetProperties(info);
			Assert.Equal("Beckenvolumen", all["Volumen"].DisplayName);
			Assert.Equal("2. Becken", all["Volumen"].Category);
			Assert.Equal("Volumen des Beckens [m³]", all["Volumen"].Description);
			Assert.Equal("Name", all["Bezeichnung"].DisplayName);
			Assert.Equal("Qr", all["Qr"].DisplayName);          // no key: the property's own name

			// Volumen is the only property in category "2. Becken", so hiding the category leaves
			// Bezeichnung and Qr; the later true command for the same category shows it again.
			info.CategoryCommands.Add(new CategoryCommand("2. Becken", false));
			Assert.Equal(new[] { "Bezeichnung", "Qr" }, Shown(info));
			info.CategoryCommands.Add(new CategoryCommand("2. Becken", true));
			Assert.Equal(new[] { "Bezeichnung", "Qr", "Volumen" }, Shown(info));
		}

		[Fact]
		public void XmlSerializerLeavesTheCommandsOut()
		{
			// The user profile stores such objects with XmlSerializer.
			var serializer = new XmlSerializer(typeof(BeckenInfo));
			var text = new StringWriter();
			serializer.Serialize(text, new BeckenInfo { Bezeichnung = "RRB Nord", Volumen = 250 });
			Assert.DoesNotContain("PropertyCommand", text.ToString());

			var back = (BeckenInfo)serializer.Deserialize(new StringReader(text.ToString()));
			Assert.Equal("RRB Nord", back.Bezeichnung);
			Assert.Equal(250, back.Volumen);
		}
	}
}
