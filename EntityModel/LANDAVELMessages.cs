/*
 * Codes are grouped by hundreds: web service 0–5, IO 100s, data 200s, user 300s, config 400s,
 * patch 500, reporting 600s, questions 1000s, labels 5000s, and one resource key at 6003. Because
 * the groups are spaced apart, each group can gain members without colliding with the next group's
 * range.
 */
namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Messages queued by the packages
    /// </summary>
    public enum LANDAVELMessages
    {
        /// <summary>
        /// None is -1 because 0 belongs to WebServiceIsOnline. As a result,
        /// default(LANDAVELMessages) is WebServiceIsOnline, not None, so code that checks for "no
        /// message" must compare with None explicitly.
        /// </summary>
        None = -1,

        #region Webservice messages

        WebServiceIsOnline = 0,
        WebServiceIsOffline = 1,
        WebServiceRequestSending = 2,
        WebServiceRequestSent = 3,
        WebServiceResponceRecived = 4,
        WebServiceActivationKeyError = 5,

        #endregion

        #region IO messages

        /// <summary>
        /// IO codes begin at 100, right after the web service block ends at 5.
        /// </summary>
        IOFVDPackageNotFound = 100,
        IOBadFileZize = 101,
        IOBadFileHASH = 102,
        IOBadAccessDenied = 103,
        IOWriteFileBegin = 104,
        IOWriteFileFinish = 105,
        IOWriteFileError = 106,

        #endregion

        #region Data messages

        DATA_NotFound = 200,
        DATA_ProcessingIsStarted = 201,
        DATA_ProcessingIsFinished = 202,
        DATA_DataBaseReseted = 203,
        DATA_DataNormalizationIsStarted = 204,
        DATA_DataNormalizationIsFinished = 205,
        DATA_ExpDateIsSet = 206,
        DATA_BADPassCode = 207,
        DATA_CutLogUploadError = 208,

        #endregion

        #region User messages

        USER_BadCredentials = 300,
        USER_Expired = 301,
        USER_Inactive = 302,
        USER_NotAuthenticated = 303,
        USER_RegistrationIsNeeded = 304,
        USER_DateIsCurrupred = 305,

        #endregion

        #region Config messages

        CFG_Deployed = 400,
        CFG_DeployError = 401,
        CFG_DeployPartial = 402,
        CFG_DeployStarted = 403,
        CFG_DeployOpenDbStarted = 404,

        #endregion

        #region Patch messages
        //Fatal
        PATCH_UnexpectedError = 500,

        #endregion

        #region Reporting messages

        REPORT_PreparingData = 600,
        REPORT_PerformEstimation = 601,
        REPORT_PerformSelect = 602,
        REPORT_PerformBuild = 603,
        REPORT_PerformEncrypt = 604,

        #endregion

        #region Questions messages

        /// <summary>
        /// Question codes start at 1000, well above every status group, so a code of 1000 or more
        /// marks a question rather than a status.
        /// </summary>
        QUESTION_SureToExit = 1000,
        QUESTION_SureToResetDB = 1001,
        QUESTION_SureToDeployCFG = 1002,
        
        #endregion

        #region Labels

        /// <summary>
        /// Label codes take 5000–5003, apart from both messages and questions.
        /// </summary>
        LABEL_Confirmation = 5000,
        LABEL_Exception = 5001,
        LABEL_Exclamation = 5002,
        LABEL_Information = 5003,

        #endregion

        #region Resource keys

        /// <summary>
        /// GenericError sits alone at 6003, in its own block.
        /// </summary>
        GenericError = 6003,

        #endregion
    }
}
