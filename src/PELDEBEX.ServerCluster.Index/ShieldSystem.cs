namespace PELDEBEX.ServerCluster.ShieldSystem
{
    /// <summary>
    /// Stands in for the product's hidden-string decoder, which is not in the first commit. It
    /// decodes nothing: every call returns no text (null), so the fields and connection names that
    /// the index services read through it stay unnamed.
    /// </summary>
    public static class CWMbbFNSvUdxvYH62vz4atyEWpePFTjYgjgoVXXgy7kDKWRKWwJyVBiS2q6JcXJAdNGNkkEsc
    {
        public static class MqOuE5parcvDnHcb4u
        {
            public static string oyS2pJv6fu(int index) => null;
        }
    }

    /// <summary>
    /// Stands in for the hidden-string decoder's set-up call; there is nothing to set up.
    /// </summary>
    public static class MdIUFV51KCjoYSfKNkZeZTki5AAc3YpupO34COQVkY06WqozLa5QZeKAXP0qNhDZfd1nXnDUU
    {
        public static class oiBdn0e4QgkWV2OXm9
        {
            public static void rMn6dACzVjI14()
            {
            }
        }
    }
}
