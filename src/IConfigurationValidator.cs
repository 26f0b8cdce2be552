/*
 * Contract for checking configuration and returning findings; the vault and configuration
 * arguments both default to null.
 */
namespace talrerel
{
    public interface IConfigurationValidator
    {
        System.Collections.Generic.IEnumerable<MFiles.VAF.Configuration.ValidationFinding> ValidateConfiguration(
            MFilesAPI.Vault vault = null,
            Configuration config = null);
    }
}
