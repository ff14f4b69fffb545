/*
 * Member names double as the XML text the serializer reads and writes, so renaming a member
 * changes the accepted values.
 */
namespace clMCEDTClient
{
    public static class Enums
    {
        public enum resourceAccess { administrators, provider, anyone }
        public enum batchStatus { NEW_BATCH, IN_PROCESS, IN_RESPONSE, COMPLETED }
        public enum resourceStatus { NEW_RESOURCE, IN_PROCESS, IN_RESPONSE, COMPLETED }
    }
}
