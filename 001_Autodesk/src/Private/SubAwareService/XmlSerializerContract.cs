/*
 * Maps each message of the SubAware client to its serializer. A key built from the client type and
 * the method signature, with no suffix for the request and a suffix of Response, InHeaders or
 * OutHeaders otherwise, selects one of eight serializer instances. The table is built on the first
 * read of TypedSerializers and kept in a field, so later reads return the same instances.
 * CanSerialize accepts only the webservices type.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Autodesk.Private.SubAwareService;

namespace Microsoft.Xml.Serialization.GeneratedAssembly {
    /// <summary>
    /// The contract that [XmlSerializerAssembly("AlneRa")] on the SubAware client makes the framework
    /// look for in this assembly. It hands each client method's request, response, in-headers and
    /// out-headers to the pre-generated serializer of that message.
    /// </summary>
    public class XmlSerializerContract : XmlSerializerImplementation {
        /// <summary>
        /// Stays null until TypedSerializers is first read; after that it holds the filled table.
        /// </summary>
        private Hashtable typedSerializers;

        public override Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    Hashtable serializers = new Hashtable();
                    // The unsuffixed key picks the request serializer, and the suffixed keys after
                    // it pick the response and header ones, four keys per method.
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getSubAwareStatus(System.String)", new ArrayOfObjectSerializer());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getSubAwareStatus(System.String):Response", new ArrayOfObjectSerializer1());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getSubAwareStatus(System.String):InHeaders", new ArrayOfObjectSerializer2());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getSubAwareStatus(System.String):OutHeaders", new ArrayOfObjectSerializer3());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getElearningCourses(System.String)", new ArrayOfObjectSerializer4());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getElearningCourses(System.String):Response", new ArrayOfObjectSerializer5());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getElearningCourses(System.String):InHeaders", new ArrayOfObjectSerializer6());
                    serializers.Add(@"Autodesk.Private.SubAwareService.webservices:System.String getElearningCourses(System.String):OutHeaders", new ArrayOfObjectSerializer7());
                    typedSerializers = serializers;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Exact type equality, so a type derived from webservices gives false.
        /// </summary>
        public override bool CanSerialize(Type type) {
            return type == typeof(webservices);
        }
    }
}
