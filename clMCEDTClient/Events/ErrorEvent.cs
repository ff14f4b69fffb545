/*
 * EventArgs types that carry a status text, a download result with its attachment files, a SOAP
 * fault, progress counts, or a raw response to event handlers. Each wraps a value set in its
 * constructor and exposes it through a read-write property, so a handler may replace what later
 * handlers sharing the same args instance see.
 */
using clMCEDTClient.ClassTypes;
using System;
using System.Collections.Generic;

namespace clMCEDTClient.Events
{
    public class StatusUpdateEventArgs : EventArgs
    {
        private string status;
        public StatusUpdateEventArgs(string tempStatus)
        {
            this.status = tempStatus;
        }

        public string Status
        {
            get { return status;  }
            set { status = value; }
        }
    }

    public class DownloadResponseArgs : EventArgs
    {
        private List<MimeAttachment> responseFile;
        private downloadResult response;

        public DownloadResponseArgs(downloadResult Response)
        {
            // Starts as an empty list rather than null, so handlers can add files without a check;
            // the setter can still replace it.
            this.responseFile = new List<MimeAttachment>();
            this.response = Response;
        }

        public List<MimeAttachment> ResponseFile
        {
            get { return responseFile; }
            set { responseFile = value; }
        }

        public downloadResult Response
        {
            get { return response; }
            set { response = value; }
        }

    }
    public class ErrorEvent : EventArgs
    {
        private Fault error;
        public ErrorEvent(Fault tempError)
        {
            this.error = tempError;
        }

        public Fault Error
        {
            get { return error;  }
            set { error = value; }
        }

    }

    public class ResponseReceiveIncrementArgs : EventArgs
    {
        /// <summary>
        /// Total is a long while Received is an int, so the received count is limited to int range
        /// and the total is not.
        /// </summary>
        private long _Total;
        private int _Received;

        public ResponseReceiveIncrementArgs(long total, int received)
        {
            _Total = total;
            _Received = received;
        }

        public long Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
        public int Received
        {
            get { return _Received; }
            set { _Received = value; }
        }
    }

    public class ResponseReceivedArgs : EventArgs
    {
        private ResponseObject responseObject;
        public ResponseReceivedArgs(ResponseObject response)
        {
            this.responseObject = response;
        }

        public ResponseObject webResponse
        {
            get { return responseObject; }
            set { responseObject = value; }
        }
    }
}
