/*
 * Turns a JV-Link return code into a thrown exception, choosing the exception type by operation
 * first and by code second. VerifyReturnCode is static: an outer switch on EnumerationMethodType
 * selects the operation, and an inner switch compares the code with the returnCode constants of
 * that operation's exception classes. When one matches, it throws a new instance of that class. A
 * code that matches no label, or an operation without an inner switch, makes the call return
 * normally, so a normal return means only that the pair is not one of the listed failures. An
 * instance just holds one operation and code pair behind two read-only properties.
 */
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
    /// Maps a JV-Link return code, tagged with the operation that produced it, to a typed
    /// exception. It can also hold that pair as a plain value.
    /// </summary>
    public class JVExceptionClass
    {
        /// <summary>
        /// Names the JV-Link operation a return code came from. The same negative number means
        /// different things per operation, so the code alone cannot pick the exception.
        /// </summary>
        public enum EnumerationMethodType
        {
            /// <summary>
            /// Zero is the enum's default, so a JVExceptionClass built with the parameterless
            /// constructor holds None. VerifyReturnCode has no case for None, and an int cast to
            /// this enum outside 0 to 14 likewise matches no case, so both return without throwing.
            /// </summary>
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
            /// <summary>
            /// VerifyReturnCode has no case for JVSkip or JVCancel, so any return code paired with
            /// either passes through without an exception.
            /// </summary>
            JVSkip = 11,
            JVCancel = 12,
            JVClose = 13,
            /// <summary>
            /// VerifyReturnCode refers to this member as JVFiledelete, while the exceptions it
            /// throws for it live in the JVExceptions.Exception.JVFileDelete namespace.
            /// </summary>
            JVFiledelete = 14
        }

        /// <summary>
        /// Operation half of the stored pair; written only by the two-argument constructor and
        /// exposed without a setter, so it stays as constructed.
        /// </summary>
        private EnumerationMethodType methodTypeEnumeration;

        /// <summary>
        /// Code half of the stored pair, 0 after the parameterless constructor. The exception
        /// classes' returnCode constants share this name, but VerifyReturnCode reaches them by
        /// fully qualified name, so they never collide with this field or with the method's
        /// parameter.
        /// </summary>
        private int returnCode;

        /// <summary>
        /// Leaves the pair at None and 0, a pair for which VerifyReturnCode returns without
        /// throwing.
        /// </summary>
        public JVExceptionClass()
        {
        }

        /// <summary>
        /// Stores the pair as given with no check; an unknown code or an out-of-range enum value is
        /// kept and simply matches nothing later.
        /// </summary>
        public JVExceptionClass(EnumerationMethodType methodTypeEnumeration, int returnCode)
        {
            // The parameters have the same names as the fields, so this. is what makes these lines
            // write the fields; without it each parameter would be assigned to itself and the
            // fields would keep None and 0.
            this.methodTypeEnumeration = methodTypeEnumeration;
            this.returnCode = returnCode;
        }

        /// <summary>
        /// Throws the exception mapped to the pair, or returns if none is mapped. Example:
        /// (JVRTOpen, -111) equals DataSpecParameterInvalidException.returnCode, so that type is
        /// thrown with its -111 MESSAGE. (JVRTOpen, -3) matches no label, leaves the inner switch,
        /// reaches the break and returns. It reads no instance state, so to check a stored pair
        /// pass x.MethodTypeEnumeration and x.ReturnCode.
        /// </summary>
        public static void VerifyReturnCode(EnumerationMethodType methodTypeEnumeration, int returnCode)
        {
            // The operation has to be matched before the code because codes repeat across
            // operations: -100 maps to four different types under JVSetUIProperties,
            // JVSetServiceKey, JVSetSaveFlag and JVSetSavePath, and -201 to different types under
            // JVRTOpen and JVStatus.
            switch (methodTypeEnumeration)
            {
                // JVInit maps three codes, to SIDUndefinedException, SIDLengthInvalidException and
                // SIDInvalidException; any other code returns.
                case EnumerationMethodType.JVInit:
                    // Every case label is a public const returnCode, which a switch requires to be
                    // a compile-time constant. Two classes with the same code inside one inner
                    // switch would not compile, so each code maps to at most one type per
                    // operation.
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVInit.SIDUndefinedException.returnCode:
                            throw new JVExceptions.Exception.JVInit.SIDUndefinedException();
                        case JVExceptions.Exception.JVInit.SIDLengthInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVInit.SIDLengthInvalidException();
                        case JVExceptions.Exception.JVInit.SIDInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVInit.SIDInvalidException();
                    }
                	// Reached only when the inner switch matched nothing, since each matching
                	// label throws. C# does not let a case fall into the next, so this break is
                	// required; it ends the method without an exception.
                	break;
                // Only -100 is mapped for JVSetUIProperties; the code 0 of its NormalException has
                // no label, so success returns.
                case EnumerationMethodType.JVSetUIProperties:
                    switch(returnCode)
                    {
                        case JVExceptions.Exception.JVSetUIProperties.ParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVSetUIProperties.ParameterInvalidException();
                    }
                    break;
                // JVSetServiceKey, JVSetSaveFlag and JVSetSavePath map the same two codes, -100
                // and -101, each to the class in its own namespace. A caller can therefore tell
                // the failing operation from the exception type even though the messages are
                // identical.
                case EnumerationMethodType.JVSetServiceKey:
                    switch (returnCode)
                    {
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
                // JVOpen and JVRTOpen list classes with the same names from separate namespaces.
                // The namespace on each label and throw is what selects the type, so a line copied
                // between the two blocks must have its prefix changed with it.
                case EnumerationMethodType.JVOpen:
                    switch (returnCode)
                    {
                        // Labels sit in the same order as in the JVRTOpen block; order does not
                        // affect matching, since a switch picks the equal constant wherever it
                        // stands.
                        case JVExceptions.Exception.JVOpen.DataNotFoundException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.DataNotFoundException();
                        case JVExceptions.Exception.JVOpen.SetupDialogCanceledException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.SetupDialogCanceledException();
                        case JVExceptions.Exception.JVOpen.DataSpecParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.DataSpecParameterInvalidException();
                        case JVExceptions.Exception.JVOpen.FromTimeParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.FromTimeParameterInvalidException();
                        case JVExceptions.Exception.JVOpen.KeyParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.KeyParameterInvalidException();
                        case JVExceptions.Exception.JVOpen.OptionParameterInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.OptionParameterInvalidException();
                        case JVExceptions.Exception.JVOpen.DataSpecOrOptionInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.DataSpecOrOptionInvalidException();
                        case JVExceptions.Exception.JVOpen.JVInitNotExecuteException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.JVInitNotExecuteException();
                        case JVExceptions.Exception.JVOpen.JVCloseNotExecuteException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.JVCloseNotExecuteException();
                        case JVExceptions.Exception.JVOpen.RegistryInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.RegistryInvalidException();
                        case JVExceptions.Exception.JVOpen.CertificationErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.CertificationErrorException();
                        case JVExceptions.Exception.JVOpen.ServiceKeyExpiredException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServiceKeyExpiredException();
                        case JVExceptions.Exception.JVOpen.ServiceKeyNotSetException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServiceKeyNotSetException();
                        case JVExceptions.Exception.JVOpen.JVLinkInternalErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.JVLinkInternalErrorException();
                        case JVExceptions.Exception.JVOpen.ServerNotFoundErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerNotFoundErrorException();
                        case JVExceptions.Exception.JVOpen.ServerForbiddenErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerForbiddenErrorException();
                        case JVExceptions.Exception.JVOpen.ServerOtherErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerOtherErrorException();
                        case JVExceptions.Exception.JVOpen.ServerNotRespondException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerNotRespondException();
                        case JVExceptions.Exception.JVOpen.ServerApplicationInternalErrorException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerApplicationInternalErrorException();
                        case JVExceptions.Exception.JVOpen.CDROMInvalidOnSetupException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.CDROMInvalidOnSetupException();
                        case JVExceptions.Exception.JVOpen.ServerMaintainingException.returnCode:
                            throw new JVExceptions.Exception.JVOpen.ServerMaintainingException();
                    }
                	break;
                case EnumerationMethodType.JVRTOpen:
                    switch (returnCode)
                    {
                        // Each throw uses the parameterless constructor, so Message is the class's
                        // MESSAGE, which opens with the code; for this label it begins with "-1 :
                        // ".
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
                        // -201 maps here to JVInitNotExecuteException, while the JVStatus, JVRead,
                        // JVGets and JVFiledelete blocks use a class spelled
                        // JVInitNotExecutedException; each label must use the spelling of its own
                        // namespace.
                        case JVExceptions.Exception.JVRTOpen.JVInitNotExecuteException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.JVInitNotExecuteException();
                        case JVExceptions.Exception.JVRTOpen.JVCloseNotExecuteException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.JVCloseNotExecuteException();
                        case JVExceptions.Exception.JVRTOpen.RegistryInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.RegistryInvalidException();
                        case JVExceptions.Exception.JVRTOpen.CertificationErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.CertificationErrorException();
                        case JVExceptions.Exception.JVRTOpen.ServiceKeyExpiredException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServiceKeyExpiredException();
                        case JVExceptions.Exception.JVRTOpen.ServiceKeyNotSetException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServiceKeyNotSetException();
                        case JVExceptions.Exception.JVRTOpen.JVLinkInternalErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.JVLinkInternalErrorException();
                        case JVExceptions.Exception.JVRTOpen.ServerNotFoundErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerNotFoundErrorException();
                        case JVExceptions.Exception.JVRTOpen.ServerForbiddenErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerForbiddenErrorException();
                        case JVExceptions.Exception.JVRTOpen.ServerOtherErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerOtherErrorException();
                        case JVExceptions.Exception.JVRTOpen.ServerNotRespondException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerNotRespondException();
                        case JVExceptions.Exception.JVRTOpen.ServerApplicationInternalErrorException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerApplicationInternalErrorException();
                        case JVExceptions.Exception.JVRTOpen.CDROMInvalidOnSetupException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.CDROMInvalidOnSetupException();
                        case JVExceptions.Exception.JVRTOpen.ServerMaintainingException.returnCode:
                            throw new JVExceptions.Exception.JVRTOpen.ServerMaintainingException();
                    }
                	break;
				// JVStatus maps only -201, -203 and -502; 0, any positive value and every other
				// code return without throwing.
				case EnumerationMethodType.JVStatus:
                    switch (returnCode)
                    {
                        // Labels use JVStatus-namespace classes; the JVRead and JVGets classes
                        // below with matching names are distinct types.
                        case JVExceptions.Exception.JVStatus.JVInitNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.JVInitNotExecutedException();
                        case JVExceptions.Exception.JVStatus.JVOpenNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.JVOpenNotExecutedException();
                        case JVExceptions.Exception.JVStatus.DownloadFailedException.returnCode:
                            throw new JVExceptions.Exception.JVStatus.DownloadFailedException();
                    }
                    break;
				// JVRead and JVGets map seven same-named classes, each from its own namespace; a
				// code equal to none of the seven constants returns normally.
				case EnumerationMethodType.JVRead:
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVRead.JVInitNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVRead.JVInitNotExecutedException();
                        case JVExceptions.Exception.JVRead.JVOpenNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVRead.JVOpenNotExecutedException();
                        case JVExceptions.Exception.JVRead.FileDownloadingException.returnCode:
                            throw new JVExceptions.Exception.JVRead.FileDownloadingException();
                        case JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRead.DownloadedFileSizeInvalidException();
                        case JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVRead.DownloadedFileDataInvalidException();
                        case JVExceptions.Exception.JVRead.DownloadFailedException.returnCode:
                            throw new JVExceptions.Exception.JVRead.DownloadFailedException();
                        case JVExceptions.Exception.JVRead.FileNotFoundException.returnCode:
                            throw new JVExceptions.Exception.JVRead.FileNotFoundException();
                    }
                    break;
				case EnumerationMethodType.JVGets:
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVGets.JVInitNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVGets.JVInitNotExecutedException();
                        case JVExceptions.Exception.JVGets.JVOpenNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVGets.JVOpenNotExecutedException();
                        case JVExceptions.Exception.JVGets.FileDownloadingException.returnCode:
                            throw new JVExceptions.Exception.JVGets.FileDownloadingException();
                        case JVExceptions.Exception.JVGets.DownloadedFileSizeInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVGets.DownloadedFileSizeInvalidException();
                        case JVExceptions.Exception.JVGets.DownloadedFileDataInvalidException.returnCode:
                            throw new JVExceptions.Exception.JVGets.DownloadedFileDataInvalidException();
                        case JVExceptions.Exception.JVGets.DownloadFailedException.returnCode:
                            throw new JVExceptions.Exception.JVGets.DownloadFailedException();
                        case JVExceptions.Exception.JVGets.FileNotFoundException.returnCode:
                            throw new JVExceptions.Exception.JVGets.FileNotFoundException();
                    }
					break;
				// JVClose has a case but no inner switch, so every code returns without throwing,
				// the same outcome as JVSkip and JVCancel, which have no case at all.
				case EnumerationMethodType.JVClose:
					break;
				// Maps only JVInitNotExecutedException and FileNotFoundException from the
				// JVFileDelete namespace; other codes return.
				case EnumerationMethodType.JVFiledelete:
                    switch (returnCode)
                    {
                        case JVExceptions.Exception.JVFileDelete.JVInitNotExecutedException.returnCode:
                            throw new JVExceptions.Exception.JVFileDelete.JVInitNotExecutedException();
                        case JVExceptions.Exception.JVFileDelete.FileNotFoundException.returnCode:
                            throw new JVExceptions.Exception.JVFileDelete.FileNotFoundException();
                    }
					break;
            }
        }

        /// <summary>
        /// Read-only view of the stored operation; None for an instance from the parameterless
        /// constructor.
        /// </summary>
        public EnumerationMethodType MethodTypeEnumeration
        {
            get
            {
                return methodTypeEnumeration;
            }
        }

        /// <summary>
        /// Read-only view of the stored code; together with MethodTypeEnumeration it supplies both
        /// arguments VerifyReturnCode needs.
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
