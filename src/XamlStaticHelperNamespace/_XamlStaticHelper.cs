using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xaml;

// This namespace contains the XamlSchemaContext and IList<Assembly> necessary for zero-reference
// loading of XAML files.
namespace XamlStaticHelperNamespace
{
    // Disable the "is never used" warning.
#pragma warning disable 169

    // Class to provide the Xaml type resolution that would normally be present in a dynamically
    // loaded XAML file, but for this statically loaded one we have to do manually.
    internal class _XamlStaticHelper
    {
        // Private method to load all of the assemblies that have been referenced by the project.
        private static IList<Assembly> LoadAssemblies()
        {
            // Create the list of assemblies to return, and add the referenced assemblies
            // and the current executing assembly by default (which is this one).
            IList<Assembly> finalAssemblyList = new List<Assembly>();

                            // These names carry version and public key token, so the first load
                            // attempt binds to exactly these builds.
                            finalAssemblyList.Add(Load("ChinookEntityLibrary, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
                finalAssemblyList.Add(Load("Microsoft.CSharp, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
                finalAssemblyList.Add(Load("mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Activities, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                finalAssemblyList.Add(Load("System.Core, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Data.Entity, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.ServiceModel, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Xaml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Xml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                finalAssemblyList.Add(Load("System.Xml.Linq, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));

            // Added last so types from this assembly also resolve when the XAML is read.
            finalAssemblyList.Add(Assembly.GetExecutingAssembly());
            return finalAssemblyList;
        }

        // Private method to load an assembly with the given name.
        private static Assembly Load(string assemblyNameVal)
        {
            // Create the full AssemblyName object from the string.
            AssemblyName asmName = new AssemblyName(assemblyNameVal);

            // Store the public key token.
            byte[] publicKeyToken = asmName.GetPublicKeyToken();
            Assembly returnAssembly = null;

            // On any failure the retry uses only the simple name plus token, dropping version and
            // culture, so another version with the same token can bind.
            try
            {
                // Attempt to load the assembly using the string as provided.
                returnAssembly = Assembly.Load(asmName.FullName);
            }
            catch (System.Exception)
            {
                // If the above load failed, try again using only the simple name
                // together with the original public key token.
                AssemblyName shortAssemblyName = new AssemblyName(asmName.Name);

                // Without a token the retry binds by simple name alone.
                if (publicKeyToken != null)
                {
                    // Restore the public key token for this assembly.
                    shortAssemblyName.SetPublicKeyToken(publicKeyToken);
                }

                // This time, don't catch any exceptions since we want the XAML parsing to be able
                // to fail if we can't load an assembly.
                returnAssembly = Assembly.Load(shortAssemblyName);
            }

            // Never null here; a failed retry throws out of this method instead.
            return returnAssembly;
        }

        // Internal field for caching.
        private static WeakReference schemaContextField;

        // Retrieves the XAML schema context used when loading the XAML.
        internal static XamlSchemaContext SchemaContext
        {
            get
            {
                XamlSchemaContext xsc = null;
                // The context is held weakly, so it can be collected between loads and rebuilt on
                // the next call. The caller's local variable keeps it alive while in use.
                if (schemaContextField != null)
                {
                    xsc = (XamlSchemaContext)_XamlStaticHelper.schemaContextField.Target;
                    // A null Target means the earlier context was collected.
                    if (xsc != null)
                    {
                        return xsc;
                    }
                }

                // Always prefer the assemblies that have been added. If there are none, then simply
                // create an empty one.
                xsc = (AssemblyList.Count > 0 
                    ? new XamlSchemaContext(AssemblyList) 
                    : new XamlSchemaContext());

                // Cache the schema context weakly.
                schemaContextField = new WeakReference(xsc);
                return xsc;
            }
        }
        
        // Internal field for caching.
        private static IList<Assembly> assemblyListField;

        // Returns a list of all of the referenced assemblies plus the executing assembly.
        internal static IList<Assembly> AssemblyList
        {
            get
            {
                // Assigned only after every assembly loads. If any load throws, the field stays
                // null and the next access retries the whole list.
                if (assemblyListField == null)
                {
                    assemblyListField = LoadAssemblies();
                }
                return assemblyListField;
            }
        }
    }

    #pragma warning restore 169
}
