// Namespaces of EldoS SecureBlackbox (stand-in) that SecureBlackbox.Async names in a using directive and calls
// no type of: only a namespace declared in the same compilation satisfies such a directive.
namespace SBASN1
{
}

namespace SBAlgorithm
{
}

namespace SBAltNameValidator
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

namespace SBAttributes
{
}

namespace SBBinUtils
{
}

namespace SBBinaryTools
{
}

namespace SBBlockCipher
{
}

namespace SBCMS
{
}

namespace SBCMSCertificateSet
{
}

namespace SBCMSClasses
{
}

namespace SBCMSControls
{
}

namespace SBCMSCrypto
{
}

namespace SBCMSCryptoProcessor
{
}

namespace SBCMSGenericContainers
{
}

namespace SBCMSStructures
{
}

namespace SBCMSStructuresCrypto
{
}

namespace SBCRLCommon
{
}

namespace SBCertKeyMaterial
{
}

namespace SBCertValidatorBase
{
}

namespace SBConstants
{
}

namespace SBCrypto
{
}

namespace SBDCSec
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

namespace SBEncodingUtils
{
}

namespace SBEncryptedPackageInfoBussinessObject
{
}

namespace SBGOSTCommon
{
}

namespace SBHTTPConsts
{
}

namespace SBInitDone
{
}

namespace SBLDAPCommon
{
}

namespace SBLinkedList
{
}

namespace SBMPKIXCommon
{
}

namespace SBMath
{
}

namespace SBMessageCrypto
{
}

namespace SBMessageCryptoProcessor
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

namespace SBPKCS11T
{
}

namespace SBPKCS12
{
}

namespace SBPKCS8
{
}

namespace SBPrivateKeyInfo
{
}

namespace SBProgressHook
{
}

namespace SBProvOptionList
{
}

namespace SBRDN
{
}

namespace SBRSA
{
}

namespace SBRandom
{
}

namespace SBRevocationStorage
{
}

namespace SBSHA2
{
}

namespace SBSSH
{
}

namespace SBSSLConstants
{
}

namespace SBSharedResource
{
}

namespace SBSignedXmlCommon
{
}

namespace SBSimpleBaseCert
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

namespace SBX520Attributes
{
}

namespace SBX520Common
{
}
