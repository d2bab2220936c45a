/*
 * Checks CResourceHandler against resource files that each test builds itself: MakeResourceFile
 * wraps `<data>` rows in a `<resources>` root and encrypts them to a temp file with CEncodeDecode,
 * and a new handler is opened on that file. Each test then reads strings, layout attributes,
 * tooltips or objects by name. Errors are checked through the "<id>|<source>" form of
 * CCustomException.Source. No state is shared between tests, so they can run in any order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using custom_exception;
using resource_handler;
using secure;
using Xunit;

namespace Security.Tests
{
	public class CResourceHandlerTests
	{
		/// <summary>
		/// Writes the rows as a resource file, encrypted under the handler's KEY and IV.
		/// </summary>
		private static string MakeResourceFile(string sRows)
		{
			// GetTempFileName creates an empty file, which EncryptFile then overwrites with the
			// cipher text.
			string sFileName = Path.GetTempFileName();
			new CEncodeDecode().EncryptFile(sFileName, "<resources>" + sRows + "</resources>",
				Encoding.ASCII.GetBytes("<RESOURCE_FILE_KEY>"), Encoding.ASCII.GetBytes("<RESOURCE_FILE_IV>"));
			return sFileName;
		}

		/// <summary>
		/// Gives the base64 text of a BinaryFormatter stream, used as the value of a row with no
		/// type attribute.
		/// </summary>
		private static string Serialize(object obj)
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, obj);
			return Convert.ToBase64String(stream.ToArray());
		}

		private static void AssertErrorId(errorid id, Action action)
		{
			CCustomException ex = Assert.Throws<CCustomException>(action);
			// The enum value is cast to ulong before the pipe is added, so RES_NO_DATA_FOUND (1 +
			// 1 = 2) must give a Source starting "2|".
			Assert.StartsWith((ulong)id + "|", ex.Source);
		}

		/// <summary>
		/// Stands in the stream for an ImageListStreamer with empty data, which Mono deserializes.
		/// </summary>
		[Serializable]
		private class EmptyImageList : ISerializable
		{
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				// SetType makes the stream name ImageListStreamer as its type, so deserializing it
				// builds an ImageListStreamer and not this class.
				info.SetType(typeof(ImageListStreamer));
				info.AddValue("Data", new byte[0]);
			}
		}

		[Fact]
		public void GetStringReadsValuesAndGivesEmptyForMissingName()
		{
			CResourceHandler handler = new CResourceHandler(MakeResourceFile(
				"<data name='ok' value='OK'/><data name='cancel' value='Cancel'/>"), false);
			Assert.Equal("OK", handler.GetString("ok"));
			Assert.Equal("Cancel", handler.GetString("cancel"));
			// A name with no row gives an empty string, not an exception.
			Assert.Equal("", handler.GetString("missing"));
		}

		[Fact]
		public void LayoutAndToolTipGiveRawAttributesOrEmpty()
		{
			CResourceHandler handler = new CResourceHandler(MakeResourceFile(
				"<data name='ok' value='OK' controlwidth='75' controlheight='23' labelwidth='40' labelheight='13' spacer='8' tooltip='Accept'/>"
				+ "<data name='plain' value='Plain'/>"), false);
			Assert.Equal("75", handler.GetControlWidth("ok"));
			Assert.Equal("23", handler.GetControlHeight("ok"));
			Assert.Equal("40", handler.GetLabelWidth("ok"));
			Assert.Equal("13", handler.GetLabelHeight("ok"));
			Assert.Equal("8", handler.GetSpacer("ok"));
			Assert.Equal("Accept", handler.GetToolTip("ok"));
			// A row with only name and value gives an empty string for each layout attribute and
			// for the tooltip.
			Assert.Equal("", handler.GetControlWidth("plain"));
			Assert.Equal("", handler.GetControlHeight("plain"));
			Assert.Equal("", handler.GetLabelWidth("plain"));
			Assert.Equal("", handler.GetLabelHeight("plain"));
			Assert.Equal("", handler.GetSpacer("plain"));
			Assert.Equal("", handler.GetToolTip("plain"));
		}

		[Fact]
		public void GetObjectGivesBitmapForTypedRowAndImageListStreamerForUntypedRow()
		{
			MemoryStream png = new MemoryStream();
			// A 5x3 PNG goes into a row typed image, so the size checks below show the bytes come
			// back as a Bitmap.
			new Bitmap(5, 3).Save(png, ImageFormat.Png);
			CResourceHandler handler = new CResourceHandler(MakeResourceFile(
				"<data name='icon' type='image' value='" + Convert.ToBase64String(png.ToArray()) + "'/>"
				+ "<data name='icons' value='" + Serialize(new EmptyImageList()) + "'/>"), false);
			Bitmap bitmap = Assert.IsType<Bitmap>(handler.GetObject("icon"));
			Assert.Equal(5, bitmap.Width);
			Assert.Equal(3, bitmap.Height);
			// The row has no type, so its value is deserialized from the BinaryFormatter stream.
			Assert.IsType<ImageListStreamer>(handler.GetObject("icons"));
		}

		[Fact]
		public void GetObjectReportsNoDataFoundForMissingNameAndOtherSerializedType()
		{
			CResourceHandler handler = new CResourceHandler(MakeResourceFile(
				"<data name='icon' type='image' value=''/>"
				+ "<data name='list' value='" + Serialize(new ArrayList()) + "'/>"), false);
			AssertErrorId(errorid.RES_NO_DATA_FOUND, () => handler.GetObject("missing"));
			// A serialized ArrayList is neither an image nor an ImageListStreamer, and it gives
			// the same error as a missing name.
			AssertErrorId(errorid.RES_NO_DATA_FOUND, () => handler.GetObject("list"));
		}

		[Fact]
		public void ReloadResourceGivesTheNewFilesValues()
		{
			CResourceHandler handler = new CResourceHandler(MakeResourceFile("<data name='ok' value='OK' tooltip='Old'/>"), false);
			// After the reload, both the value and the tooltip come from the second file.
			handler.ReloadResource(MakeResourceFile("<data name='ok' value='Ja' tooltip='New'/>"), true);
			Assert.Equal("Ja", handler.GetString("ok"));
			Assert.Equal("New", handler.GetToolTip("ok"));
		}

		[Fact]
		public void LoadReportsCouldNotLoadFileForMissingAndUnencryptedFiles()
		{
			string sPlain = Path.GetTempFileName();
			File.WriteAllText(sPlain, "<resources><data name='ok' value='OK'/></resources>");
			// A path that doesn't exist and a file of plain, unencrypted XML both give
			// RES_COULD_NOT_LOAD_FILE (id 1).
			AssertErrorId(errorid.RES_COULD_NOT_LOAD_FILE, () => new CResourceHandler(sPlain + ".missing", false));
			AssertErrorId(errorid.RES_COULD_NOT_LOAD_FILE, () => new CResourceHandler(sPlain, false));
		}
	}
}
