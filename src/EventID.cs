/// <summary>
/// Ids for the observer events; every listed event carries no parameter.
/// </summary>
public enum EventID {
    None,
    /// <summary>
    /// param [null]
    /// </summary>
    OnMoveLeft,
    /// <summary>
    /// param [null]
    /// </summary>
    OnMoveRight,
    /// <summary>
    /// Param [null]
    /// </summary>
    OnMoveUp,
    /// <summary>
    /// param [null]
    /// </summary>
    OnNormal,
    /// <summary>
    /// param [null]
    /// </summary>
    OnGameOver,
    /// <summary>
    /// param [null]
    /// </summary>
    OnAddCoin,
    /// <summary>
    /// Posted by UIController after a rewarded video result.
    /// </summary>
    OnRespawn
}
