using System;
using System.Data;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using secure;
using custom_exception;
namespace resource_handler
{
	/// <summary>
	/// Representation of the CResourceHandler
	/// </summary>
	public class CResourceHandler : IResource
	{
		//constants
		private const string DATA								= "data";
		private const string NAME								= "name";
		// synonym for open square bracket and at sign
		private const string OPEN_BRACKET_AT					    = "[@";	
		// synonym for equal sign and single quote
		private const string EQUALS_QUOTE						    = "='";	
		// synonym for close single quote close square bracket
		private const string QUOTE_CLOSE_BRACKET					= "']";	
		//resource constants
		private const string RESOURCE_CONTROLWIDTH	 			= "controlwidth";
		private const string RESOURCE_CONTROLHEIGHT 				= "controlheight";
		private const string RESOURCE_LABELWIDTH 				    = "labelwidth";
		private const string RESOURCE_LABELHEIGHT 			    = "labelheight";
		private const string RESOURCE_VALUE 					    = "value";
		private const string RESOURCE_SPACER 					= "spacer";
		private const string RESOURCE_TYPE 					    = "type";
		private const string RESOURCE_TOOLTIP						= "tooltip";
		private const string STR_RESOURCE						= "ResourceHandler";
		//synonym to the double slash
		private const string DOUBLE_SLASH						= "//";
		private const string KEY									= "<RESOURCE_FILE_KEY>";
		private const string IV                           = "<RESOURCE_FILE_IV>";
		//synonym to the pipe
		private	const string PIPE								= "|";

		//error message constants
		private const string RESOURCE_HANDLER					= "Resource Handler";
		private const string COMMA_SPACE						= ", ";
		//private vars
		//indicates the mirror status of the user interface.
		private bool m_bMirrored;
		private DataSet	m_dataset				= null;
		// need to use DataView to support indexed columns
		private DataView	m_dataView;

		/// <summary>
		/// CResourceHandler Constructor
		/// </summary>
		/// <param name="sResfileName">string - file name pararmeter.</param>
		/// <exception>CCustomException</exception>
		public CResourceHandler(string sResfileName, bool bMirrored)
		{
			try
			{
				//update the mirrored status
				m_bMirrored = bMirrored;
				//decrypt the file
				secure.ISecure iEncoder = new secure.CEncodeDecode();
				string sfileContent    = string.Empty;

				//check if the fie exists
				if (File.Exists(sResfileName) == false)
				{
					synerror error = new synerror((ulong)errorid.RES_COULD_NOT_LOAD_FILE , RESOURCE_HANDLER, GetType().ToString() + ", CResourceHandler", Environment.StackTrace);
					throw new CCustomException(error);
				}
				
				// The key and IV are taken as ASCII bytes, so they must match exactly the ones
				// used to encrypt the file.
				iEncoder.DecryptFile(sResfileName, ref sfileContent, Encoding.ASCII.GetBytes(KEY),Encoding.ASCII.GetBytes(IV));
				XmlTextReader xmlText = new XmlTextReader(new StringReader(sfileContent));
				
				// create a new dataset so that we call the same method
				// whether reloading or loading the resource file.
				m_dataset = new DataSet("Resource_DataSet");
				// read into the dataset using xml
				m_dataset.ReadXml(xmlText);
				// The view needs a table named "data" in the decrypted XML; if it is absent the
				// lookups below fail and the getters return empty strings.
				m_dataView = new DataView(m_dataset.Tables[DATA]);
				// Sorting by name is what lets Find look a row up by key, and only the first match
				// is used if a key appears twice.
				m_dataView.Sort = NAME;
			}
			catch(CCustomException CustExp)
			{
				throw CustExp;
			}
			catch(Exception ex)
			{
				// Any failure while decrypting, parsing or indexing is reported as a file load
				// error.
				if(!CCustomException.CheckErrorIDExsists(ex))
				{
					// The error id is prefixed to Source with a pipe, for example "<id>|<old
					// source>", unless the exception already carries an id, so an earlier, more
					// specific id is kept.
					ex.Source = ((ulong)errorid.RES_COULD_NOT_LOAD_FILE).ToString() + PIPE + ex.Source;
				}
				CCustomException.Rethrow(ex);
			}

		}//end of CResourceHandler


		/// <summary>
		/// This function reloads the resource file
		/// </summary>
		/// <param name="sResfileName">The name of the resource file</param>
		/// <param name="bMirrored">
		/// true if the user interface is mirrored
		/// false if not
		/// </param>
		public void ReloadResource(string sResfileName, bool bMirrored)
		{
			try
			{
				//update the mirrored status
				m_bMirrored = bMirrored;
				//decrypt the file
				secure.ISecure iEncoder = new secure.CEncodeDecode();
				string sfileContent    = string.Empty;

				//check if the fie exists
				if (File.Exists(sResfileName) == false)
				{
					synerror error = new synerror((ulong)errorid.RES_COULD_NOT_LOAD_FILE , RESOURCE_HANDLER, GetType().ToString() + ", CResourceHandler", Environment.StackTrace);
					throw new CCustomException(error);
				}
				
				// Decryption and indexing are repeated here, so the constructor and this method
				// must stay in step.
				iEncoder.DecryptFile(sResfileName, ref sfileContent, Encoding.ASCII.GetBytes(KEY),Encoding.ASCII.GetBytes(IV));
				XmlTextReader xmlText = new XmlTextReader(new StringReader(sfileContent));
				
				// create a new dataset so that we call the same method
				// whether reloading or loading the resource file.
				m_dataset = new DataSet("Resource_DataSet");
				// read into the dataset using xml
				m_dataset.ReadXml(xmlText);
				// The view is replaced only after ReadXml succeeds, so a failed reload keeps the
				// old view, although the old dataset field has already been replaced.
				m_dataView = new DataView(m_dataset.Tables[DATA]);
				m_dataView.Sort = NAME;
			}
			catch(CCustomException CustExp)
			{
				throw CustExp;
			}
			catch(Exception ex)
			{
				if(!CCustomException.CheckErrorIDExsists(ex))
				{
					ex.Source = ((ulong)errorid.RES_COULD_NOT_LOAD_FILE).ToString() + PIPE + ex.Source;
				}
				CCustomException.Rethrow(ex);
			}
		}
		
		
		/// <summary>
		/// This method returns an ImageList stream or an image stream.
		/// </summary>
		/// <param name="sFieldId">The search key</param>
		/// <returns>An image or an ImageListStream</returns>
		public object GetObject(string sFieldId)
		{
			object imageObject = null;
			try
			{	
				string strType			= String.Empty;
				string outputValue		= String.Empty;
				// Find relies on the view being sorted by name, which the loader sets; it returns
				// -1 when no row has this key.
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					strType =  m_dataView[index][RESOURCE_TYPE].ToString();
					outputValue =  m_dataView[index][RESOURCE_VALUE].ToString();
				}
				
				// An empty or missing value decodes to a zero-length stream, so an unknown key
				// still reaches the image or image list branch below and fails there, surfacing as
				// a no-data error instead of returning null.
				byte[] theBytes = Convert.FromBase64String(outputValue);
				MemoryStream outputStream = new MemoryStream(theBytes);
				// The type column decides the format: any non-empty type is read as a single
				// image, an empty type as a serialized ImageListStreamer.
				if(!strType.Equals(String.Empty))
				{
					Image image = Image.FromStream( outputStream );
					// Copying into a new Bitmap lets the stream be closed below; an Image read
					// from a stream keeps needing that stream for its lifetime.
					imageObject = new Bitmap(image);
					image.Dispose();
				}
				else
				{
					BinaryFormatter bFormat = new BinaryFormatter();
					// The binder limits what the formatter may build to ImageListStreamer; any
					// other type name in the stream throws a SerializationException, which the
					// catch below reports as no data found.
					bFormat.Binder = new ImageListStreamerBinder();
					
					imageObject = (ImageListStreamer)bFormat.Deserialize(outputStream);
				}

				outputStream.Close();
			}
			catch(Exception ex)
			{
				if(!CCustomException.CheckErrorIDExsists(ex))
				{
					// Any decode or deserialization failure, including an unknown key, is tagged
					// as no data found.
					ex.Source = ((ulong)errorid.RES_NO_DATA_FOUND).ToString() + PIPE + ex.Source;
				}
				CCustomException.Rethrow(ex);
			}
			// Null is returned only when the error handler above does not rethrow.
			return imageObject;
		
		}//end of GetObject


		/// <summary>
		/// Returns the string value for the key
		/// that is searched for.
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The string value for the key</returns>
		public string GetString (string sFieldId )
		{
			string outputValue = String.Empty;

			try
			{	
				// A missing key and any lookup failure both give an empty string, so a caller
				// cannot tell them apart.
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					outputValue =  m_dataView[index][RESOURCE_VALUE].ToString();
				}
			}
			catch(Exception)
			{
				outputValue = String.Empty;
			}

			return outputValue;
		} // end of GetString

		/// <summary>
		/// This method returns the control width for the key
		/// that is searched for
		/// </summary>
		/// <param name="sFieldId">The key being searched for</param>
		/// <returns>The control width for the key that is being searched for</returns>
		public string GetControlWidth(string sFieldId)
		{
			string outputControlWidth = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					// Sizes are returned as the raw text of the column, and the caller has to
					// parse them; an absent column, missing key or null cell all give an empty
					// string.
					outputControlWidth = m_dataView[index][RESOURCE_CONTROLWIDTH].ToString();
				}
			}
			catch(Exception)
			{
				outputControlWidth = String.Empty;
			}

			return outputControlWidth;
		}//end of GetControlWidth

		/// <summary>
		/// This method returns the control height for the key
		/// that is searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns> The control height for the key</returns>
		public string GetControlHeight(string sFieldId)
		{
			string outputControlHeight = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					outputControlHeight = m_dataView[index][RESOURCE_CONTROLHEIGHT].ToString();
				}
			}
			catch(Exception)
			{
				outputControlHeight = String.Empty;
			}

			return outputControlHeight;
		}//end of GetControlHeight
		
		
		/// <summary>
		/// Returns the Label width for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The label width for the key that is being searched for</returns>
		public string GetLabelWidth(string sFieldId)
		{
			string outputLabelWidth = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					outputLabelWidth = m_dataView[index][RESOURCE_LABELWIDTH].ToString();
				}
			}
			catch(Exception)
			{
				outputLabelWidth = String.Empty;
			}

			return outputLabelWidth;
		}//end of GetLabelWidth
		
		
		/// <summary>
		/// This function gets the label height for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The label height for the key that is being searched for</returns>
		public string GetLabelHeight(string sFieldId)
		{
			string outputLabelHeight = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					outputLabelHeight = m_dataView[index][RESOURCE_LABELHEIGHT].ToString();
				}
			}
			catch(Exception)
			{
				outputLabelHeight = String.Empty;
			}

			return outputLabelHeight;
		}//end of GetLabelHeight
		
		
		/// <summary>
		/// This function gets the spacer for the key that is being searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>The spacer value</returns>
		public string GetSpacer(string sFieldId)
		{
			string outputSpacer = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					// Like the size getters, this returns the raw spacer text, or an empty string
					// when the key or column is missing.
					outputSpacer = m_dataView[index][RESOURCE_SPACER].ToString();
				}
			}
			catch(Exception)
			{
				outputSpacer = String.Empty;
			}

			return outputSpacer;
		}//end of GetSpacer
		
		
		/// <summary>
		/// This function gets the tooltip value required for the key that is being
		/// searched for
		/// </summary>
		/// <param name="sFieldId">The key that is being searched for</param>
		/// <returns>Returns the tooltip for the key that is being searched for</returns>
		public string GetToolTip(string sFieldId)
		{
			string outputToolTip = String.Empty;
			
			try
			{
				int index = m_dataView.Find(sFieldId);
				if(index != -1)
				{
					// The tooltip is read from its own column, separate from the value column that
					// GetString uses.
					outputToolTip = m_dataView[index][RESOURCE_TOOLTIP].ToString();
				}
			}
			catch(Exception)
			{
				outputToolTip = String.Empty;
			}

			return outputToolTip;
		}//end of GetToolTip


		/// <summary>
		/// Restricts deserialization to the image list streamer type.
		/// </summary>
		private sealed class ImageListStreamerBinder : SerializationBinder
		{
			/// <summary>
			/// Only the type name is compared, so the assembly name in the stream does not affect
			/// binding.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if(typeName == typeof(ImageListStreamer).FullName)
				{
					return typeof(ImageListStreamer);
				}
				throw new SerializationException(typeName);
			}
		}
		
	}//end of class
}//end of namespace
