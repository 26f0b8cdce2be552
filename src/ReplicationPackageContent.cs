/*
 * Collects string constants in braced GUID form that name vault structure elements; being const,
 * their values are compiled into any code that refers to them.
 */
using MFiles.VAF.Configuration;

namespace talrerel
{
    internal class ReplicationPackageContent
    {
        /// <summary>
        /// Changing a value here affects every reference to it after recompiling.
        /// </summary>
        public const string DocumentObjectTypeGuid = "{60660807-7419-453E-997E-45AFA2AE5021}";
        public const string TemplateObjectTypeGuid = "{A197597F-9F9C-4FC7-ADBC-C6D4CBB334B5}";
        public const string CategoryValueListGuid = "{4337B3D2-619F-4858-BC31-A6F773A7E0A2}";
        public const string TagValueListGuid = "{C8F311CC-D70D-4172-A2CA-8BED630CF1E1}";
        public const string DescriptionPropertyGuid = "{D317AF75-ED3B-4EF4-ADB0-ECB706E26F83}";
        public const string TemplateGuidPropertyGuid = "{A0589BC3-B1D9-4A15-86D5-BF176C4F8EAA}";
        public const string UrlPropertyGuid = "{A44BB815-994F-479B-9794-91F4279E4BB6}";
    }
}
