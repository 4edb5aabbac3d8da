/// <summary>
/// Two option sets for a plus button: annotation style and size.
/// </summary>
public enum AN_PlusBtnAnnotation
{
    ANNOTATION_NONE
    , ANNOTATION_BUBBLE
    , ANNOTATION_INLINE
}

public enum AN_PlusBtnSize
{
    SIZE_SMALL, SIZE_MEDIUM, SIZE_TALL, SIZE_STANDARD
}
