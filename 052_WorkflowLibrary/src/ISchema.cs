using System.Collections.Generic;
using ParseLibrary;
using ParseLibrary.Interfaces;

namespace WorkflowLibrary {
    // This identifies what a method can return
    //   again this is part of the class because the workflow language is a class
    public enum DiscoveredSchemaType {
        /// <summary>
        /// This is the first member, so it is the value of default(DiscoveredSchemaType) and of any
        /// uninitialized field.
        /// </summary>
        Unknown,        // This is also a catchall when we don't know.
        Error,
        Info,
        IxralioEvent,    // Describes an event object that is used as inputs and outputs for workflows
        IxralioTask,     // Describes a task object that is used as inputs and outputs for workflows  
        IxralioCache,    // Describes a cache of objects that can be used as input and outputs for workflows
        HSchema
    };

    /// <summary>
    /// This ISchemaDiscovery describes a schema
    /// It returns an array of discovered schema text with a type and description
    /// The Text is the schema language text
    /// The Type is
    ///   an error
    ///   helpful information
    ///   the system schema for Ixralio summit
    ///   etc...
    /// </summary>
    public interface ISchemaDiscovery {
        /// <summary>
        /// One discovery can return several results, and errors and info come back as entries of
        /// type Error or Info instead of being thrown.
        /// </summary>
        List<DiscoveredSchema> Discover();
    }

    /// <summary>
    /// This is comparable to the ISchemacontroller
    ///  in that it makes a schema controller
    ///  it is a level above in that it does the discovery and makes the schemacontroller
    /// </summary>
    public interface ISchemaControllerFactory {
        ISchemaController MakeSchemaController();
    }
}

namespace WorkflowLibrary.Schemas {
    /// <summary>
    /// This finds any workflow system schemas then combines them with the built in schemas
    ///   then it makes and returns an ISchemaController
    /// </summary>
    public interface IWorkflowSchema: ISchemaMaker {
        /// <summary>
        /// Discovered schemas are passed in here and then combined with the built-in schemas when a
        /// schema is made.
        /// </summary>
        void SetDiscoveredSchemas(List<DiscoveredSchema> schemas);
        string DiscoverWorkflowSchema(bool quiet);
        Schema MakeSchema(bool quiet, ISchemaController workflowController);
        /// <summary>
        /// This overload takes the schema text directly; the other one takes no schema text.
        /// </summary>
        Schema MakeSchema(bool quiet, string schema, ISchemaController workflowController);
    }
}
