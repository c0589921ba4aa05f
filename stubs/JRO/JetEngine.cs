// Stand-in for JRO, the Jet and Replication Objects COM library (msjro.dll), part of the Jet
// database engine, a host that can't be had here. Plain: it compacts nothing.
namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string DestConnection) { }
    }
}
