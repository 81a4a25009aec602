/*
 * Three remote call kinds with explicit integer codes, so each value stays the same if members are
 * reordered.
 */
using LitJson;
using System;
[Serializable]
public enum RPC
{
    Login = 101,
    UploadMaxScore = 201,
    WorldRankings = 301
}
