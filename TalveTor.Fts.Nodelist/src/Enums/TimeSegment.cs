namespace TalveTor.Fts.Nodelist.Enums
{
    /// <summary>
    /// Half-hour segment letters of the online-time flag: A is 00:00, a is 00:30, B is 01:00 ...
    /// x is 23:30, so the value times 30 gives the minutes after midnight.
    /// </summary>
    public enum TimeSegment
    {
        A, a, B, b, C, c, D, d, E, e, F, f, G, g, H, h, I, i, J, j, K, k, L, l,
        M, m, N, n, O, o, P, p, Q, q, R, r, S, s, T, t, U, u, V, v, W, w, X, x
    }
}
