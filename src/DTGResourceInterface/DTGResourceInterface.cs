// The namespace that DTGHeaderBar.cs names with "using DTGResourceInterface;". The resource
// interface itself, IResourceServer, stands in DRAVEVIO.DTM500.Library (ResourceServer.cs).
namespace DTGResourceInterface
{
}
