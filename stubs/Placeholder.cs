// Stand-ins for outside code (see README); this file only keeps the assembly non-empty until they land.
namespace Stubs { internal static class Placeholder { } }
