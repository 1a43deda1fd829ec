using System;
using JVExceptions.Exception.JVInit;
using JVExceptions.Exception.JVSetSaveFlag;
using JVExceptions.Exception.JVSetSavePath;
using JVExceptions.Exception.JVOpen;
using JVExceptions.Exception.JVRTOpen;
using JVExceptions.Exception.JVStatus;
using JVExceptions.Exception.JVRead;
using JVExceptions.Exception.JVGets;
using JVExceptions.Exception.JVFileDelete;
using JVExceptions.Exception.JVSetServiceKey;
using JVExceptions.Exception.JVSetUIProperties;


namespace JVExceptions
{
    /// <summary>
    /// Maps a feed client return code, tagged with the operation that produced it, to a typed
    /// exception. It can also hold that pair as a plain value.
    /// </summary>
    public class JVExceptionClass
    {
        /// <summary>
        /// Names the client operation a return code came from. The same negative number means
        /// different things per operation, so the code alone cannot pick the exception.
        /// </summary>
        public enum EnumerationMethodType
        {
            None = 0,
            JVInit = 1,
            JVSetUIProperties = 2,
            JVSetServiceKey = 3,
            JVSetSaveFlag = 4,
            JVSetSavePath = 5,
            JVOpen = 6,
            JVRTOpen = 7,
            JVStatus = 8,
            JVRead = 9,
            JVGets = 10,
            JVSkip = 11,
            JVCancel = 12,
            JVClose = 13,
            JVFiledelete = 14
        }

        /// <summary>
        /// Set only by the two-argument constructor. The parameterless constructor leaves it as
        /// None.
        /// </summary>
        private EnumerationMethodType methodTypeEnumeration;

        /// <summary>
        /// Set only by the two-argument constructor. The parameterless constructor leaves it as 0.
        /// </summary>
        private int returnCode;

        /// <summary>
        /// Leaves both fields at their defaults: None and 0.
        /// </summary>
        public JVExceptionClass()
        {
        }

        /// <summary>
        /// Only stores the pair and does not check it. Call VerifyReturnCode to turn a code into an
        /// exception.
        /// </summary>
        public JVExceptionClass(EnumerationMethodType methodTypeEnumeration, int returnCode)
        {
            this.methodTypeEnumeration = methodTypeEnumeration;
            this.returnCode = returnCode;
        }

        /// <summary>
        /// Throws the exception that matches the operation and code. It returns normally for any
        /// pair not listed, including 0, positive counts and unknown negative codes. JVSkip,
        /// JVCancel, JVClose and None never throw. Example: (JVRead, -3) throws
        /// JVRead.FileDownloadingException, while (JVRead, 5) returns.
        /// </summary>
        public static void VerifyReturnCode(EnumerationMethodType methodTypeEnumeration, int returnCode)
        {
            switch (methodTypeEnumeration)
            {
                // JVInit codes are matched by literal value, because no constants for them are
                // shown alongside.
                case EnumerationMethodType.JVInit:
                    switch (returnCode)
                    {
                        case -101:
                            throw new JVExceptions.Exception.JVInit.SIDUndefinedException();
                        case -102:
                            throw new JVExceptions.Exception.JVInit.SIDLengthInvalidException();
                        case -103:
                            throw new JVExceptions.Exception.JVInit.SIDInvalidException();
                    }
                	// A JVInit code outside -101 to -103 reaches here and returns without
                	// throwing.
                	break;
                case EnumerationMethodType.JVSetUIProperties:
                    switch(returnCode)
                    {
                        // Case labels use the exception's own const, so a change to that const
                        // also changes which code is matched. The const must stay unique within
                        // this inner switch, or the switch will not compile.
                        case JVExceptions.Exception.JVSetUIProperties.ParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVSetUIProperties.ParameterInvalidException();
                    }
                    break;
                case EnumerationMethodType.JVSetServiceKey:
                    switch (returnCode)
                    {
                        // -100 and -101 have the same meaning for JVSetServiceKey, JVSetSaveFlag
                        // and JVSetSavePath, but each operation throws its own namespace's type.
                        // That lets callers catch per operation.
                        case JVExceptions.Exception.JVSetServiceKey.ParameterInvalidOrRegistrySaveFailedException.returnCode:
                            throw new JVExceptions.Exception.JVSetServiceKey.ParameterInvalidOrRegistrySaveFailedException();
                        case JVExceptions.Exception.JVSetServiceKey.ServiceKeyAlreadyRegisteredException.returnCode:
                            throw new JVExceptions.Exception.JVSetServiceKey.ServiceKeyAlreadyRegisteredException();
                    }
                    break;
                case EnumerationMethodType.JVSetSaveFlag:
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVSetSaveFlag.ParameterInvalidOrRegistrySaveFailedException.returnCode:
                            throw new JVExceptions.Exception.JVSetSaveFlag.ParameterInvalidOrRegistrySaveFailedException();
                        case JVExceptions.Exception.JVSetSaveFlag.ServiceKeyAlreadyRegisteredException.returnCode:
                            throw new JVExceptions.Exception.JVSetSaveFlag.ServiceKeyAlreadyRegisteredException();
                    }
                    break;
                case EnumerationMethodType.JVSetSavePath:
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVSetSavePath.ParameterInvalidOrRegistrySaveFailedException.returnCode:
                            throw new JVExceptions.Exception.JVSetSavePath.ParameterInvalidOrRegistrySaveFailedException();
                        case JVExceptions.Exception.JVSetSavePath.ServiceKeyAlreadyRegisteredException.returnCode:
                            throw new JVExceptions.Exception.JVSetSavePath.ServiceKeyAlreadyRegisteredException();
                    }
                    break;
                // JVOpen and JVRTOpen share the same code table. Each one throws the type from its
                // own namespace.
                case EnumerationMethodType.JVOpen:
                    switch (returnCode)
                    {
                        // -1 means no matching data and -2 means the user cancelled the setup
                        // dialog. Both are thrown like errors, so a caller that treats them as
                        // normal outcomes must catch them.
                        case -1:
                            throw new JVExceptions.Exception.JVOpen.DataNotFoundException();
                        case -2:
                            throw new JVExceptions.Exception.JVOpen.SetupDialogCanceledException();
                        case -111:
                            throw new JVExceptions.Exception.JVOpen.DataSpecParameterInvalidException();
                        case -112:
                            throw new JVExceptions.Exception.JVOpen.FromTimeParameterInvalidException();
                        case -114:
                            throw new JVExceptions.Exception.JVOpen.KeyParameterInvalidException();
                        case -115:
                            throw new JVExceptions.Exception.JVOpen.OptionParameterInvalidException();
                        case -116:
                            throw new JVExceptions.Exception.JVOpen.DataSpecOrOptionInvalidException();
                        case -201:
                            throw new JVExceptions.Exception.JVOpen.JVInitNotExecuteException();
                        case -202:
                            throw new JVExceptions.Exception.JVOpen.JVCloseNotExecuteException();
                        case -211:
                            throw new JVExceptions.Exception.JVOpen.RegistryInvalidException();
                        case -301:
                            throw new JVExceptions.Exception.JVOpen.CertificationErrorException();
                        case -302:
                            throw new JVExceptions.Exception.JVOpen.ServiceKeyExpiredException();
                        case -303:
                            throw new JVExceptions.Exception.JVOpen.ServiceKeyNotSetException();
                        case -401:
                            throw new JVExceptions.Exception.JVOpen.JVLinkInternalErrorException();
                        case -411:
                            throw new JVExceptions.Exception.JVOpen.ServerNotFoundErrorException();
                        case -412:
                            throw new JVExceptions.Exception.JVOpen.ServerForbiddenErrorException();
                        case -413:
                            throw new JVExceptions.Exception.JVOpen.ServerOtherErrorException();
                        case -421:
                            throw new JVExceptions.Exception.JVOpen.ServerNotRespondException();
                        case -431:
                            throw new JVExceptions.Exception.JVOpen.ServerApplicationInternalErrorException();
                        case -501:
                            throw new JVExceptions.Exception.JVOpen.CDROMInvalidOnSetupException();
                        case -504:
                            throw new JVExceptions.Exception.JVOpen.ServerMaintainingException();
                    }
                	break;
                case EnumerationMethodType.JVRTOpen:
                    switch (returnCode)
                    {
                        // The JVRTOpen cases up to -201 take their values from the exception
                        // consts. The rest are literals, so a const change only moves the first
                        // group.
                        case JVExceptions.Exception.JVRTOpen.DataNotFoundException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.DataNotFoundException();
                        case JVExceptions.Exception.JVRTOpen.SetupDialogCanceledException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.SetupDialogCanceledException();
                        case JVExceptions.Exception.JVRTOpen.DataSpecParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.DataSpecParameterInvalidException();
                        case JVExceptions.Exception.JVRTOpen.FromTimeParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.FromTimeParameterInvalidException();
                        case JVExceptions.Exception.JVRTOpen.KeyParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.KeyParameterInvalidException();
                        case JVExceptions.Exception.JVRTOpen.OptionParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.OptionParameterInvalidException();
                        case JVExceptions.Exception.JVRTOpen.DataSpecOrOptionInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.DataSpecOrOptionInvalidException();
                        case JVExceptions.Exception.JVRTOpen.JVInitNotExecuteException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.JVInitNotExecuteException();
                        case -202:
                            throw new JVExceptions.Exception.JVRTOpen.JVCloseNotExecuteException();
                        case -211:
                            throw new JVExceptions.Exception.JVRTOpen.RegistryInvalidException();
                        case -301:
                            throw new JVExceptions.Exception.JVRTOpen.CertificationErrorException();
                        case -302:
                            throw new JVExceptions.Exception.JVRTOpen.ServiceKeyExpiredException();
                        case -303:
                            throw new JVExceptions.Exception.JVRTOpen.ServiceKeyNotSetException();
                        case -401:
                            throw new JVExceptions.Exception.JVRTOpen.JVLinkInternalErrorException();
                        case -411:
                            throw new JVExceptions.Exception.JVRTOpen.ServerNotFoundErrorException();
                        case -412:
                            throw new JVExceptions.Exception.JVRTOpen.ServerForbiddenErrorException();
                        case -413:
                            throw new JVExceptions.Exception.JVRTOpen.ServerOtherErrorException();
                        case -421:
                            throw new JVExceptions.Exception.JVRTOpen.ServerNotRespondException();
                        case -431:
                            throw new JVExceptions.Exception.JVRTOpen.ServerApplicationInternalErrorException();
                        case -501:
                            throw new JVExceptions.Exception.JVRTOpen.CDROMInvalidOnSetupException();
                        case -504:
                            throw new JVExceptions.Exception.JVRTOpen.ServerMaintainingException();
                    }
                	break;
				case EnumerationMethodType.JVStatus:
                    switch (returnCode)
                    {
                        // JVStatus returns a non-negative count of downloaded files when it
                        // succeeds. Only -201, -203 and -502 throw.
                        case JVExceptions.Exception.JVStatus.JVInitNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.JVInitNotExecutedException();
                        case JVExceptions.Exception.JVStatus.JVOpenNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.JVOpenNotExecutedException();
                        case JVExceptions.Exception.JVStatus.DownloadFailedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.DownloadFailedException();
                    }
                    break;
				case EnumerationMethodType.JVRead:
                    switch (returnCode)
                    {
                        // JVRead and JVGets share one table. -3 means a file is still downloading,
                        // and callers may want to catch it and retry rather than treat it as
                        // fatal.
                        case -201:
                            throw new JVExceptions.Exception.JVRead.JVInitNotExecutedException();
                        case -203:
                            throw new JVExceptions.Exception.JVRead.JVOpenNotExecutedException();
                        case -3:
                            throw new JVExceptions.Exception.JVRead.FileDownloadingException();
                        case -402:
                            throw new JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException();
                        case -403:
                            throw new JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException();
                        case -502:
                            throw new JVExceptions.Exception.JVRead.DownloadFailedException();
                        case -503:
                            throw new JVExceptions.Exception.JVRead.FileNotFoundException();
                    }
                    break;
				case EnumerationMethodType.JVGets:
                    switch (returnCode)
                    {
                        case -201:
                            throw new JVExceptions.Exception.JVGets.JVInitNotExecutedException();
                        case -203:
                            throw new JVExceptions.Exception.JVGets.JVOpenNotExecutedException();
                        case -3:
                            throw new JVExceptions.Exception.JVGets.FileDownloadingException();
                        case -402:
                            throw new JVExceptions.Exception.JVGets.DownloadedFileSizeInvalidException();
                        case -403:
                            throw new JVExceptions.Exception.JVGets.DownloadedFileDataInvalidException();
                        case -502:
                            throw new JVExceptions.Exception.JVGets.DownloadFailedException();
                        case -503:
                            throw new JVExceptions.Exception.JVGets.FileNotFoundException();
                    }
					break;
				// JVClose has no error codes here, so every return value passes through.
				case EnumerationMethodType.JVClose:
					break;
				case EnumerationMethodType.JVFiledelete:
                    switch (returnCode)
                    {
                        // For JVFileDelete, only "not initialised" (-201) and "file not found"
                        // (-503) throw.
                        case -201:
                            throw new JVExceptions.Exception.JVFileDelete.JVInitNotExecutedException();
                        case -503:
                            throw new JVExceptions.Exception.JVFileDelete.FileNotFoundException();
                    }
					break;
            }
        }

        /// <summary>
        /// The operation given to the two-argument constructor. It is None after the parameterless
        /// one.
        /// </summary>
        public EnumerationMethodType MethodTypeEnumeration
        {
            get
            {
                return methodTypeEnumeration;
            }
        }

        /// <summary>
        /// The raw code given to the two-argument constructor. It is 0 after the parameterless one.
        /// </summary>
        public int ReturnCode
        {
            get
            {
                return returnCode;
            }
        }
    }
}
