/*
 * An exception whose message is the name of the code it is raised with, e.g.
 * "ErrorReplicatingHospStatus".
 */
using System;

namespace MelriVik.Omni.Domain.DataModel.Pos.DTO
{
    public class UIException : Exception
    {
        public UIException(UIErrorMsgCode errorCode) : base(errorCode.ToString())
        {
        }
    }
}
