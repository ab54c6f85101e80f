namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
    using System;
    using System.Security.Permissions;
    using System.Collections.Specialized;
    using System.Collections;
    using System.Xml;
    using IXVEVO.CUE.Utilities.Data;


  
	/// <summary>
	/// A print option that is written as an XML element with attributes
	/// and an optional value.
	/// </summary>
	public class PrintOption
	{
		string _Tag = string.Empty;
		string _ElementValue = string.Empty;
		/// <summary>
		/// StringDictionary stores keys in lower case. Attribute names therefore match
		/// case-insensitively and are written to the XML in lower case. Its enumeration order is
		/// not the order in which attributes were added.
		/// </summary>
		StringDictionary _Attributes = new StringDictionary();
    
		#region Constructors

		public PrintOption()
		{
		}

		public PrintOption(string tagName)
		{
			_Tag = tagName;
		}

		public PrintOption(string tagName, string elementValue)
		{
			_Tag = tagName;
			_ElementValue = elementValue;
		}

		#endregion

		#region Public Methods and Properties

		/// <summary>
		/// The XML element tag name.
		/// </summary>
		public string Tag
		{
			get 
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
			}
		}

		/// <summary>
		/// The value or values of the XML element.
		/// </summary>
		public string Value
		{
			get 
			{
				return _ElementValue;
			}
			set
			{
				_ElementValue = value;
			}
		}

		/// <summary>
		/// The list of attributes added to the XML element.
		/// </summary>
		public StringDictionary Attributes
		{
			get
			{
				return _Attributes;
			}
		}

		/// <summary>
		/// Add the attribute properties to the option XML element.
		/// </summary>
		/// <param name="attributeName">The name of the attribute.</param>
		/// <param name="attributeValue">The value of the attribute.</param>
		public void AddAttribute(string attributeName, string attributeValue)
		{
			// This throws ArgumentException when the name, in any case, is already present. The
			// AssetPrintOption setters therefore assign existing keys instead of calling this.
			_Attributes.Add(attributeName, attributeValue);
		}


		/// <summary>
		/// Writes the application print option to a specified XmlTextWriter.
		/// </summary>
		/// <param name="xmlWriter">The reference to the XmlTextWriter used to create the XML element</param>
		public void WriteXML(XmlTextWriter xmlWriter)
		{
			// Tag must be non-empty and Value non-null here. The parameterless constructor leaves
			// Tag empty until it is set.
			xmlWriter.WriteStartElement(_Tag);
			foreach(DictionaryEntry item in _Attributes)
			{
				xmlWriter.WriteAttributeString((string)item.Key, (string)item.Value);
			}
			// An empty value writes no text, so WriteEndElement closes the element in the short
			// self-closing form.
			if(_ElementValue.Length > 0)
			{
				xmlWriter.WriteString (_ElementValue);
			}
			xmlWriter.WriteEndElement();
		}

		#endregion
	}

	public class AssetPrintOption : PrintOption
	{

		public AssetPrintOption() : base(StringConstants.ASSET_TAG)
		{
		}

		public AssetPrintOption(string location) : base(StringConstants.ASSET_TAG)
		{
			base.Value = location;
		}

		public AssetPrintOption(string location, string type, bool hasAudio, bool deleteMe) : base(StringConstants.ASSET_TAG)
		{
			base.Value = location;
			base.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_TYPE, type);
			// bool.ToString() writes "True" or "False", which Boolean.Parse in the getters reads
			// back.
			base.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO, hasAudio.ToString());
			base.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_DELETEME, deleteMe.ToString());
		}

		public string AssetType
		{
			get
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_TYPE))
				{
					return (this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_TYPE]);
				}
				// An absent attribute reads as an empty string.
				return(String.Empty);
			}
			set
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_TYPE))
				{
					this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_TYPE] = value;
				}
				else
				{
					this.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_TYPE, value);
				}
			}
		}

		public bool HasAudio
		{
			get
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO))
				{
					// A missing attribute, or text that Boolean.Parse rejects, reads as false. The
					// getter never throws for bad text.
					bool hasAudio = false;
					try
					{
						hasAudio = Boolean.Parse(this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO]);
					}
					catch
					{
						hasAudio = false;
					}
					return(hasAudio);
				}
				return(false);
			}
			set
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO))
				{
					this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO] = value.ToString();
				}
				else
				{
					this.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_HASAUDIO, value.ToString());
				}
			}
		}

		public bool DeleteMe
		{
			get
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_DELETEME))
				{
					bool deleteMe = false;
					try
					{
						deleteMe = Boolean.Parse(this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_DELETEME]);
					}
					catch
					{
						deleteMe = false;
					}
					return(deleteMe);
				}
				return(false);
			}
			set
			{
				if(this.Attributes.ContainsKey(StringConstants.ASSET_ATTRIBUTENAME_DELETEME))
				{
					this.Attributes[StringConstants.ASSET_ATTRIBUTENAME_DELETEME] = value.ToString();
				}
				else
				{
					this.AddAttribute(StringConstants.ASSET_ATTRIBUTENAME_DELETEME, value.ToString());
				}
			}
		}

	}

}
