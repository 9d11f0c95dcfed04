#pragma warning disable 1591

namespace PlayFab.AuthenticationModels
{
    using System;
    using PlayFab.SharedModels;

    /// <summary>
    /// This is a wrapper for Entity to differentiate from 3rd party cases where Entity is being used.
    /// &lt;br&gt;In cases where the Entity Key is not available - it can be substituted with Type and Id (which is useful in a
    /// Matchmaking Rules context)
    /// </summary>
    [Serializable]
    public class EntityKey
    {
        /// <summary>
        /// Unique ID of the entity.
        /// </summary>
        public string Id;
        /// <summary>
        /// Entity type. See
        /// https://api.playfab.com/docs/tutorials/entities/entitytypes
        /// </summary>
        public string Type;
    }

    /// <summary>
    /// Gets the global title access token for the current Entity
    /// </summary>
    [Serializable]
    public class GetEntityTokenRequest : PlayFabRequestCommon
    {
        /// <summary>
        /// Entity to return a token for. If no Entity is provided, the caller entity will be used.
        /// </summary>
        public EntityKey Entity;
    }

    /// <summary>
    /// The authentication context is for the provided Entity Key. This API must be called with X-EntityToken for the master
    /// entity, or the entity themselves.
    /// </summary>
    [Serializable]
    public class GetEntityTokenResponse : PlayFabResultCommon
    {
        /// <summary>
        /// The entity id and type.
        /// </summary>
        public EntityKey Entity;
        /// <summary>
        /// Entity token for the requested entity, which can be used to perform actions on behalf of that entity.
        /// </summary>
        public string EntityToken;
        /// <summary>
        /// Time the token will expire, if it is an expiring token, in UTC.
        /// </summary>
        public DateTime? TokenExpiration;
    }
}
