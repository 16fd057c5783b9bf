// Namespaces of EldoS SecureBlackbox that SecureBlackbox.Async names in a using directive and calls no type of:
// only a namespace declared in the same compilation satisfies such a directive.
namespace SBASN1Tree
{
}

namespace SBAltNameValidator
{
}

namespace SBCMS
{
}

namespace SBCMSClasses
{
}

namespace SBCMSControls
{
}

namespace SBCRLCommon
{
}

namespace SBCertValidatorBase
{
}

namespace SBConstants
{
}

namespace SBEncryptedPackageInfoBussinessObject
{
}

namespace SBHashFunction
{
}

namespace SBInitDone
{
}

namespace SBLDAPCommon
{
}

namespace SBMPKIXCommon
{
}

namespace SBOCSPCommon
{
}

namespace SBPEMUtils
{
}

namespace SBPFXExtendedInfoBusinessObject
{
}

namespace SBPKCS10
{
}

namespace SBProvOptionList
{
}

namespace SBRSA
{
}

namespace SBSSLConstants
{
}

namespace SBUtils
{
}

namespace SBX520Attributes
{
}

