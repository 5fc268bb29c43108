using System;
using System.Linq;
using System.Activities;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xaml;
using System.Reflection;
using ChinookEntityLibrary;
using Lesson10;
using XamlStaticHelperNamespace;

namespace Lesson10
{
    // Disable the "is never used" warning.
#pragma warning disable 169


    /// <summary>
    /// Interaction logic for Workflow1.xaml
    /// </summary>
    
    
    [ComVisible(false)]
    public class Workflow1 : System.Activities.Activity, System.ComponentModel.ISupportInitialize
    {
        
        /// <summary>
        /// The constructor and EndInit both call InitializeComponent; this flag makes the second
        /// call return at once.
        /// </summary>
        private bool _contentLoaded;
        
        private System.Activities.InArgument<string> _aFirstLetter;
        
        /// <summary>
        /// Workflow1
        /// </summary>
        public Workflow1()
        {
            this.InitializeComponent();
        }
        
        public System.Activities.InArgument<string> aFirstLetter
        {
            get
            {
                return this._aFirstLetter;
            }
            set
            {
                this._aFirstLetter = value;
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
             
            string resourceName = FindResource();
            
            Stream stream = typeof(Workflow1).Assembly.GetManifestResourceStream(resourceName);
            
            XmlReader reader = null;
            
            XamlReader xamlReader = null;
            
            XamlObjectWriter objectWriter = null;

            try
            {
                // Create the XamlSchemaContext required for doing XAML without type references.
                XamlSchemaContext xamlSchemaContext = _XamlStaticHelper.SchemaContext;
            
                // Create the XML reader and the XAML reader settings.
                reader = XmlReader.Create(stream);
                XamlXmlReaderSettings readerSettings = new System.Xaml.XamlXmlReaderSettings();
                
                // Resolve types of the local assembly against the executing assembly.
                readerSettings.LocalAssembly = Assembly.GetExecutingAssembly();
                
                // Allow protected members to be set on the root object.
                readerSettings.AllowProtectedMembersOnRoot = true;
            
                // Create a XamlReader and give it the XamlSchemaContext.
                xamlReader = new XamlXmlReader(reader, xamlSchemaContext, readerSettings);
            
                // Create the object writer settings.
                XamlObjectWriterSettings writerSettings = new System.Xaml.XamlObjectWriterSettings();
                
                // Set the instance to use the current root's partial instance instead of
                // creating a new instance and transforming it. This is needed, otherwise none of the
                // x:Name components will be correctly set.
                writerSettings.RootObjectInstance = this;

                // This allows internal types created that are not public to be instantiated.
                writerSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(Workflow1));

                // Create a XamlObjectWriter.
                objectWriter = new System.Xaml.XamlObjectWriter(xamlSchemaContext, writerSettings);

                // Load the XAML into the current instance.
                XamlServices.Transform(xamlReader, objectWriter);
            }
            finally
            {
                // Close off the reader and writers.
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((xamlReader != null))
                {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if ((objectWriter != null))
                {
                    ((System.IDisposable)(objectWriter)).Dispose();
                }
            }
        }
        
        // Locates the embedded resource that holds the compiled XAML.
        private string FindResource()
        {
            String[] possibleResourceNames = typeof(Workflow1).Assembly.GetManifestResourceNames();
            
            for (int i = 0; (i < possibleResourceNames.Length); i = (i + 1))
            {
                String currentResourceName = possibleResourceNames[i];
                // Accepts the name with or without a namespace prefix. The first match in manifest
                // order wins.
                if (currentResourceName.Contains(".Workflow1.g.xaml") || currentResourceName.Equals("Workflow1.g.xaml"))
                {
                    // Return the first match found.
                    return currentResourceName;
                }
            }
            // Reached when no embedded Workflow1.g.xaml exists, so constructing the workflow
            // fails.
            throw new InvalidOperationException("Resource not found.");
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // Does nothing after the constructor has already loaded the content.
            this.InitializeComponent();
        }
    }

    #pragma warning restore 169
}
