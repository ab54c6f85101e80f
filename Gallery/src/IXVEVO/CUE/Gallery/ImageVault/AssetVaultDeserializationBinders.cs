/*
 * Redirects one older assembly-qualified type name to the current AssetInfo type. A
 * BinaryFormatter using this binder can then read data serialized under the old name. Every other
 * name is resolved unchanged through Type.GetType.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace IXVEVO.CUE.Gallery.ImageVault
{
	/// <summary>
	/// Summary description for AssetVaultDeserializationBinders.
	/// </summary>
	public class DeserializationBinders
	{
		public DeserializationBinders()
		{
		}
	}

    sealed class AssetVaultDeserializationBinder : SerializationBinder 
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			string testAssemblyName = "AssetVault, Version=1.0.0.0, Culture=neutral, PublicKeyToken=a53cf5803f4c3827";
			string testTypeName = "IXVEVO.CUE.CPC.AssetVault.AssetInfo";


			// Both names must match exactly. On a match, the version, assembly name and type
			// namespace are rewritten before the type is looked up.
			if ( assemblyName == testAssemblyName
				&& typeName == testTypeName)
			{
				string version = CurrentVersion();

				assemblyName = assemblyName.Replace("1.0.0.0", version);
                assemblyName = assemblyName.Replace("AssetVault", "altalia");
				typeName = "IXVEVO.CUE.Gallery.ImageVault.AssetInfo";

			}

			// The following line of code returns the type.
			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

		}	// BindTotype

		public string CurrentVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
		}	// CurrentVersion

	}	// class AssertVaultDeserializationBinder
}
