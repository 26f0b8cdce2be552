/*
 * Gives findings about absent vault structure their own type; both constructors pass their
 * arguments to ValidationFinding unchanged, with data defaulting to null.
 */
using MFiles.VAF.Configuration;

namespace talrerel
{
    public class VaultStructureMissingValidationFinding : ValidationFinding
    {
        public VaultStructureMissingValidationFinding(ValidationFindingType type, string reference, string description)
            : base(type, reference, description)
        {
        }

        public VaultStructureMissingValidationFinding(ValidationFindingType type, string source, string reference, string category, string description, object data = null)
            : base(type, source, reference, category, description, data)
        {
        }

    }
}
