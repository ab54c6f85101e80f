using System.Xml.Serialization;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.ConfigSettings
{
  /// <summary>
  /// This class contains information about SettingsSection base type.
  /// </summary>
  public enum SettingsSectionType
  {
    UserSettingsSection = 0,
    /// <summary>
    /// Member name is spelled as shown; renaming it changes its serialized and parsed name.
    /// </summary>
    AllUsersSetingsSection
  };
}//namespace
