// Stand-in for EldoS SecureBlackbox (SBOCSPStorage: a list of OCSP responses), which no package registry serves.
using System.Collections.Generic;
using SBOCSPClient;

namespace SBOCSPStorage
{
    public class TElOCSPResponseStorage
    {
        private readonly List<TElOCSPResponse> FResponses = new List<TElOCSPResponse>();

        public int Add() => Add(new TElOCSPResponse());

        public int Add(TElOCSPResponse Resp)
        {
            FResponses.Add(Resp);
            return FResponses.Count - 1;
        }

        public void Clear() => FResponses.Clear();

        public void ExportTo(TElOCSPResponseStorage Storage) => FResponses.ForEach(r => Storage.Add(r));

        public int IndexOf(TElOCSPResponse Resp) => FResponses.IndexOf(Resp);

        public void Remove(int Index) => FResponses.RemoveAt(Index);
    }
}
