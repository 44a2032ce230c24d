// The namespace that 016 DTGHeaderBar.cs names with "using DTGResourceInterface;". The resource
// interface itself, IResourceServer, stands in DRAVEVIO.DTM500.Library (ResourceServer.cs).
namespace DTGResourceInterface
{
}
