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

namespace SBASN1
{
}

namespace SBArrayInternals
{
}

namespace SBArrayTypes
{
}

namespace SBArrayUtil
{
}

namespace SBBinUtils
{
}

namespace SBBinaryTools
{
}

namespace SBCertKeyMaterial
{
}

namespace SBCrypto
{
}

namespace SBDecimal
{
}

namespace SBECC
{
}

namespace SBECCBase
{
}

namespace SBECDSA
{
}

namespace SBECOperations
{
}

namespace SBECPoint
{
}

namespace SBECUrls
{
}

namespace SBGOSTCommon
{
}

namespace SBHTTPConsts
{
}

namespace SBLinkedList
{
}

namespace SBMath
{
}

namespace SBPKCS11T
{
}

namespace SBPKCS12
{
}

namespace SBPKCS7
{
}

namespace SBPrivateKeyInfo
{
}

namespace SBRDN
{
}

namespace SBRandom
{
}

namespace SBSHA2
{
}

namespace SBSSH
{
}

namespace SBSignedXmlCommon
{
}

namespace SBSimpleList
{
}

namespace SBStrUtils
{
}

namespace SBTLS
{
}

namespace SBTime
{
}

namespace SBUIntArrayList
{
}

namespace SBURI
{
}

