/*
 * Supplies the configuration editor with object type options: every vault object type is read,
 * external and built-in ones are dropped, and the rest are returned with singular name as label
 * and GUID as value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MFiles.VAF.Configuration;
using MFiles.VAF.Configuration.AdminConfigurations;
using MFiles.VAF.Configuration.JsonEditor;
using MFilesAPI;

namespace talrerel
{
    public class ValidObjectTypes<TVaultApplication> : IStableValueOptionsProvider
    {
        public IEnumerable<ValueOption> GetOptions(IConfigurationRequestContext context)
        {
            // Casting the enum values to int gives the built-in type IDs compared against each
            // ObjectType.ID below.
            int[] excludedObjectTypes = Enum.GetValues(typeof(MFBuiltInObjectType)).Cast<int>().ToArray();
            List<ValueOption> options =  new List<ValueOption>();


            var objectTypes = context.Vault.ObjectTypeOperations.GetObjectTypesAdmin();
            foreach (ObjTypeAdmin objTypeAdmin in objectTypes)
            {
                if (!objTypeAdmin.ObjectType.External && !excludedObjectTypes.Contains(objTypeAdmin.ObjectType.ID))
                {
                    options.Add(new ValueOption
                    {
                        Label = objTypeAdmin.ObjectType.NameSingular,
                        Value = objTypeAdmin.ObjectType.GUID,
                    });
                }
            }

            // OrderBy is deferred, so sorting runs when the caller enumerates the result.
            return options.OrderBy(o => o.Label);

        }
    }
}
