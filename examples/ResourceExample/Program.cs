using System;
using System.Drawing;
using System.IO;
using System.Text;
using custom_exception;
using resource_handler;
using secure;

namespace ResourceExample
{
	/// <summary>
	/// Encrypts a plain resource XML file into a .res file beside it, loads that with the
	/// resource handler and prints what it holds for each name given.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("usage: mono ResourceExample.exe <resources.xml> <name>...");
				return 1;
			}
			string sResFileName = Path.ChangeExtension(args[0], ".res");
			new CEncodeDecode().EncryptFile(sResFileName, File.ReadAllText(args[0]),
				Encoding.ASCII.GetBytes("<RESOURCE_FILE_KEY>"), Encoding.ASCII.GetBytes("<RESOURCE_FILE_IV>"));
			IResource resource = new CResourceHandler(sResFileName, false);
			for (int i = 1; i < args.Length; i++)
			{
				string sName = args[i];
				Console.WriteLine("{0}: value '{1}', tooltip '{2}', control {3}x{4}, label {5}x{6}, spacer '{7}'",
					sName, resource.GetString(sName), resource.GetToolTip(sName),
					resource.GetControlWidth(sName), resource.GetControlHeight(sName),
					resource.GetLabelWidth(sName), resource.GetLabelHeight(sName), resource.GetSpacer(sName));
				try
				{
					Image image = resource.GetObject(sName) as Image;
					if (image != null)
					{
						Console.WriteLine("{0}: {1} {2}x{3}", sName, image.GetType().Name, image.Width, image.Height);
					}
				}
				catch (CCustomException)
				{
					//the name holds no image
				}
			}
			return 0;
		}//end of Main
	}//end of class
}//end of namespace
