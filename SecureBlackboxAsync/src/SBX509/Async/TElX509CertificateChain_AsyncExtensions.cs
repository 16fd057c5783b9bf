using System;
using System.Threading.Tasks;

using SBX509;
using SBTypes;
using SBUtils;

namespace SBX509.Async
{
#if !CHROMEOS
	public static class TElX509CertificateChain_AsyncExtensions
	{
		public static Task<bool> AddAsync(this SBX509.TElX509CertificateChain obj, TElX509Certificate Certificate)
		{
			return Task.Run(() => obj.Add(Certificate));
		}

		public static Task<TElX509Certificate> GetCertificateAsync(this SBX509.TElX509CertificateChain obj, int Index)
		{
			return Task.Run(() => obj.GetCertificate(Index));
		}

		public static Task<TSBCertificateValidity> ValidateAsync(this SBX509.TElX509CertificateChain obj, ByRefParam<int> Reason, DateTime ValidityMoment)
		{
			return Task.Run(() => obj.Validate(ref Reason.m_Value, ValidityMoment));
		}

		public static Task<TSBCertificateValidity> ValidateAsync(this SBX509.TElX509CertificateChain obj, ByRefParam<int> Reason, bool CheckCACertDates, DateTime ValidityMoment)
		{
			return Task.Run(() => obj.Validate(ref Reason.m_Value, CheckCACertDates, ValidityMoment));
		}

	}
#endif
}
