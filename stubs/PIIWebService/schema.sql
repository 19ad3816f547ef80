-- Tables of the PII web service stand-in (stubs/PIIWebService): its credentials and secret questions.
CREATE OR REPLACE TABLE Questions (
    QuestionID INT NOT NULL PRIMARY KEY,
    Question VARCHAR(255) NOT NULL
);

INSERT INTO Questions (QuestionID, Question) VALUES
    (1, 'What is the name of your first pet?'),
    (2, 'In which city were you born?'),
    (3, 'What was the name of your first school?');

CREATE OR REPLACE TABLE Credentials (
    CredentialID CHAR(36) NOT NULL PRIMARY KEY,
    ApplicationName VARCHAR(100) NOT NULL,
    Email VARCHAR(255) NOT NULL,
    Password VARCHAR(100) NOT NULL,
    RoleID INT NOT NULL,
    RoleLevel VARCHAR(50),
    QuestionID INT NOT NULL,
    SecretAnswer VARCHAR(255),
    Active BOOL NOT NULL
);

CREATE OR REPLACE PROCEDURE GetQuestions()
    SELECT QuestionID, Question FROM Questions ORDER BY QuestionID;

CREATE OR REPLACE PROCEDURE SetCredentialActive(IN Application VARCHAR(100), IN Id CHAR(36), IN IsActive BOOL)
    UPDATE Credentials SET Active = IsActive WHERE ApplicationName = Application AND CredentialID = Id;
