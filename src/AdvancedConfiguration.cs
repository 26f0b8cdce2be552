/*
 * Holds vault-admin-only settings serialized through data contracts for the configuration editor:
 * user groups that control command visibility and a hidden command text.
 */
using MFiles.VAF.Configuration;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace talrerel
{
    [DataContract]
    public class AdvancedConfiguration
    {
        /// <summary>
        /// Used both as the property initializer and as the editor's DefaultValue, so new instances
        /// and the editor agree.
        /// </summary>
        internal const string DefaultCommandText = "M-Files Evsavik";

        /// <summary>
        /// AllowEmpty permits an empty group list; the property has no initializer, so it starts
        /// null until set.
        /// </summary>
        [DataMember]
        [Security(ViewBy = SecurityAttribute.UserLevel.VaultAdmin, ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
        [MFUserGroup(AllowEmpty = true)]
        [JsonConfEditor(
            Label = "$$CommandVisibilityUserGroups_Label",
            HelpText = "$$CommandVisibilityUserGroups_HelpText",
            IsRequired = false,
            DefaultValue = "All internal users")]
        public List<MFIdentifier> CommandVisibilityUserGroups { get; set; }

        [DataMemberAttribute]
        [Security(ViewBy = SecurityAttribute.UserLevel.VaultAdmin, ChangeBy = SecurityAttribute.UserLevel.VaultAdmin)]
        [JsonConfEditorAttribute(
            Label = "$$CommandText_Label",
            HelpText = "$$CommandText_HelpText",
            IsRequired = false,
            DefaultValue = DefaultCommandText, 
            Hidden = true)]
        public string CommandText { get; set; } = DefaultCommandText;
    }
}
