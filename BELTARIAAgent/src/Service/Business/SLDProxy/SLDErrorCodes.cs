/*
 * Groups numeric error codes as nested enums. The generic set is private, so code outside this
 * class can see only the upload codes.
 */
namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class SLDErrorCodes {

        private enum GenericSLD
        {
            /// <summary>
            /// invalid request
            /// </summary>
            GENInvalidRequest = -1,
        }


        public enum ContentUpload
        {
            CUBackupUtilityFailed = 21,
            CUUserNameMissing = 22,
            CUUploadFilePathMissing = 23,
            CUSubFolderMissing = 24,
            CUSambaServerMissing = 25,
            CUMissingPassword = 26,
            CUMissingGuid = 27,
            CUStatusRetrievalError = 28,

            /// <summary>
            /// Every value is set explicitly, so adding a member never renumbers existing codes.
            /// </summary>
            CUSambaError = 89,
            CUFileNotExists = 90
        }
    }
}
