namespace MELRERO.Core.Sockets {

    /// <summary>
    /// Marks the MELRERO.Core.Sockets namespace, which callers import without using any of its
    /// types yet.
    /// </summary>
    internal static class NamespaceDoc {
    }
}
