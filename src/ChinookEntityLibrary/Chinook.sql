CREATE TABLE Track
(
    TrackId INTEGER NOT NULL PRIMARY KEY,
    Name NVARCHAR(200) NOT NULL
);

INSERT INTO Track (TrackId, Name) VALUES
    (1, 'For Those About To Rock (We Salute You)'),
    (2, 'Balls to the Wall'),
    (3, 'Fast As a Shark'),
    (4, 'Restless and Wild'),
    (5, 'Princess of the Dawn'),
    (6, 'Put The Finger On You'),
    (7, 'Let''s Get It Up'),
    (8, 'Inject The Venom'),
    (9, 'Snowballed'),
    (10, 'Evil Walks'),
    (11, 'C.O.D.'),
    (12, 'Breaking The Rules'),
    (35, 'Eat The Rich');
