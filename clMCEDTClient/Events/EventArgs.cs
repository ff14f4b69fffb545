/*
 * Event argument types for the web service calls, each holding one deserialized result: delete,
 * list, type list, info, submit, update, upload or validate. Every one takes its result in the
 * constructor and exposes it through a read-write property, so a handler may swap the object that
 * later handlers see.
 */
using System;
using clMCEDTClient.ClassTypes;
namespace clMCEDTClient.Events
{
    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class DeleteResponseArgs : EventArgs
    {
        /// <summary>
        /// No null check is made, so a null result passed in is handed back as is.
        /// </summary>
        private deleteResult responseObject;

        public DeleteResponseArgs(deleteResult Response)
        {
            this.responseObject = Response;
        }

        public deleteResult ResponseObject
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }

    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class GetListResultArgs : EventArgs
    {
        /// <summary>
        /// Carries the same detail type as InfoResponseArgs; the args class, not the payload type,
        /// tells list results from info results.
        /// </summary>
        private detail responseObject;

        public GetListResultArgs(detail response)
        {
            this.responseObject = response;
        }

        public detail Detail
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }

    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class GetTypeListResultArgs : EventArgs
    {
        private getTypeListResponse responseObject;

        public GetTypeListResultArgs(getTypeListResponse response)
        {
            responseObject = response;
        }

        /// <summary>
        /// Named webResponse rather than ResponseObject like most of its siblings, so callers must
        /// use this name.
        /// </summary>
        public getTypeListResponse webResponse
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }

    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class InfoResponseArgs : EventArgs
    {
        private detail responseObject;

        public InfoResponseArgs(detail Response)
        {
            this.responseObject = Response;
        }

        public detail ResponseObject
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }

    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class SubmitResponseArgs : EventArgs
    {
        private submitResult responseObject;

        public SubmitResponseArgs(submitResult Response)
        {
            this.responseObject = Response;
        }

        public submitResult ResponseObject
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }
    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class UpdateResponseArgs : EventArgs
    {
        /// <summary>
        /// Update and upload both carry uploadResult; this class and UploadResponseArgs differ only
        /// in type.
        /// </summary>
        private uploadResult responseObject;

        public UpdateResponseArgs(uploadResult Response)
        {
            this.responseObject = Response;
        }

        public uploadResult ResponseObject
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }
    /// <summary>
    ///  declarations for web service call custom events
    /// </summary>
    public class UploadResponseArgs : EventArgs
    {
        private uploadResult responseObject;

        public UploadResponseArgs(uploadResult Response)
        {
            this.responseObject = Response;
        }

        public uploadResult ResponseObject
        {
            get { return responseObject;}
            set { responseObject = value; }
        }
    }

    public class ValidateResponseArgs : EventArgs
    {
        /// <summary>
        /// Holds a ValidateResult, whose results array lists HCVPerson records.
        /// </summary>
        private ValidateResult responseObject;

        public ValidateResponseArgs(ValidateResult Response)
        {
            this.responseObject = Response;
        }

        public ValidateResult ResponseObject
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }
}
